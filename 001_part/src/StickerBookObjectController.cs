/*
 * On Start, finds the scene object named dataManager and has it load this episode's PlayerPrefs
 * data. It then switches on cautionEff when any of the three gift digits G1 to G3 equals 1.
 * isShow_Letter reads the static chapter counts shared across dataManager instances and is true
 * only when all three counts are at least 1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StickerBookObjectController : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares the dataManager assigned by whichever Start ran last.
	/// </summary>
	[NonSerialized]
	private static dataManager dataMgr;

	public string episodeName;

	public GameObject cautionEff;

	public StickerBookObjectController()
	{
	}

	public virtual void Start()
	{
		GameObject managerObject = GameObject.Find("dataManager");
		dataMgr = (dataManager)managerObject.GetComponent("dataManager");
		loadingData();
	}

	public virtual void Update()
	{
	}

	public virtual void loadingData()
	{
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
		int result;
		if (dataMgr.G1 != 1 && dataMgr.G2 != 1)
		{
			result = ((dataMgr.G3 != 1) ? 0 : 1);
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	public virtual void Disable_CautionEffectParticle()
	{
		cautionEff.SetActive(false);
	}

	public virtual bool isShow_Letter()
	{
		int result;
		if (dataManager.C1 >= 1)
		{
			if (dataManager.C2 >= 1)
			{
				result = ((dataManager.C3 < 1) ? 0 : 1);
			}
			else
			{
				result = 0;
			}
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	public virtual void Main()
	{
	}
}
