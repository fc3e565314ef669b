using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Loads the data for one sticker book object and shows a caution effect when any gift digit is
/// exactly 1.
/// </summary>
[Serializable]
public class StickerBookObjectController : MonoBehaviour
{
	[NonSerialized]
	private static dataManager dataMgr;

	public string episodeName;

	public GameObject cautionEff;

	public StickerBookObjectController()
	{
	}

	public virtual void Start()
	{
		GameObject gameObject = GameObject.Find("dataManager");
		// dataMgr is static, so every instance shares the manager found last.
		dataMgr = (dataManager)gameObject.GetComponent("dataManager");
		loadingData();
	}

	public virtual void Update()
	{
	}

	public virtual void loadingData()
	{
		// When the name is empty, the check below uses whatever episode the shared manager last
		// loaded.
		if (!string.IsNullOrEmpty(episodeName))
		{
			dataMgr.GetEpisodeData(episodeName);
		}
		if (DoNotOpenThatGiftBox())
		{
			cautionEff.SetActive(true);
		}
	}

	public virtual bool DoNotOpenThatGiftBox()
	{
		int num2;
		// True when any of G1, G2 or G3 equals 1. A value of 2 or more does not count.
		if (dataMgr.G1 != 1 && dataMgr.G2 != 1)
		{
			int num = dataMgr.G3;
			num2 = ((num != 1) ? 0 : 1);
		}
		else
		{
			num2 = 1;
		}
		return num2 != 0;
	}

	public virtual void Disable_CautionEffectParticle()
	{
		cautionEff.SetActive(false);
	}

	public virtual bool isShow_Letter()
	{
		int num2;
		// True only when every chapter has at least one star. This reads the static C values, so
		// it reflects the episode loaded last.
		if (dataManager.C1 >= 1)
		{
			int c = dataManager.C2;
			if (c >= 1)
			{
				int c2 = dataManager.C3;
				num2 = ((c2 < 1) ? 0 : 1);
			}
			else
			{
				num2 = 0;
			}
		}
		else
		{
			num2 = 0;
		}
		return num2 != 0;
	}

	public virtual void Main()
	{
	}
}
