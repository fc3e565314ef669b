/*
 * Loads and updates one episode's progress from three PlayerPrefs integers: the episode key itself
 * and the same key with the suffixes Gift and GiftBox. GetEpisodeData reads them, creating all
 * three as 0 when the episode key is missing, and then splits each into decimal digits. Chapter
 * digits go into the static C1 to C3, which are shared by all instances, and gift and gift box
 * digits go into instance fields. The setAdd methods add to a stored total, save it and reload, so
 * the split fields stay in step.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class dataManager : MonoBehaviour
{
	/// <summary>
	/// Packed chapter value: its thousands, hundreds and tens digits hold C1, C2 and C3.
	/// </summary>
	private int episodeInt;

	public string episodeName;

	public int giftInt;

	public int giftBoxInt;

	[NonSerialized]
	public static int C1;

	[NonSerialized]
	public static int C2;

	[NonSerialized]
	public static int C3;

	public int G1;

	public int G2;

	public int G3;

	public int GB1;

	public int GB2;

	public int GB3;

	public dataManager()
	{
	}

	public virtual void Start()
	{
		C1 = 0;
		C2 = 0;
		C3 = 0;
		G1 = 0;
		G2 = 0;
		G3 = 0;
		GB1 = 0;
		GB2 = 0;
		GB3 = 0;
	}

	public virtual void Update()
	{
	}

	public virtual void GetEpisodeData(string episodeName)
	{
		this.episodeName = episodeName;
		string giftKey = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(episodeName, "Gift");
		string giftBoxKey = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(episodeName, "GiftBox");
		// Only the episode key's presence is checked. The Gift and GiftBox keys are read with
		// GetInt, which returns 0 for a missing key.
		if (PlayerPrefs.HasKey(episodeName))
		{
			episodeInt = PlayerPrefs.GetInt(episodeName);
			giftInt = PlayerPrefs.GetInt(giftKey);
			giftBoxInt = PlayerPrefs.GetInt(giftBoxKey);
		}
		else
		{
			PlayerPrefs.SetInt(episodeName, 0);
			PlayerPrefs.SetInt(giftKey, 0);
			PlayerPrefs.SetInt(giftBoxKey, 0);
			PlayerPrefs.Save();
			episodeInt = 0;
			giftInt = 0;
			giftBoxInt = 0;
		}
		GetChapterData();
		GetGiftData();
		GetGiftBoxData();
	}

	public virtual int Get_EpisodeInt(string episodeName)
	{
		return PlayerPrefs.GetInt(episodeName);
	}

	public virtual void GetChapterData()
	{
		C1 = 0;
		C2 = 0;
		C3 = 0;
		if (episodeInt > 0)
		{
			int rest = episodeInt;
			// Example: 2350 gives C1 2, C2 3 and C3 5. The units digit is dropped, and all
			// thousands go to C1, so 12000 gives C1 12.
			if (rest >= 1000)
			{
				for (; rest >= 1000; C1++)
				{
					rest -= 1000;
				}
			}
			if (rest >= 100)
			{
				for (; rest >= 100; C2++)
				{
					rest -= 100;
				}
			}
			if (rest >= 10)
			{
				for (; rest >= 10; C3++)
				{
					rest -= 10;
				}
			}
		}
	}

	public virtual void GetGiftData()
	{
		G1 = 0;
		G2 = 0;
		G3 = 0;
		if (giftInt > 0)
		{
			int rest = giftInt;
			// Gift digits sit one place lower than chapter digits: 123 gives G1 1, G2 2 and G3 3.
			if (rest >= 100)
			{
				for (; rest >= 100; G1++)
				{
					rest -= 100;
				}
			}
			if (rest >= 10)
			{
				for (; rest >= 10; G2++)
				{
					rest -= 10;
				}
			}
			if (rest >= 1)
			{
				for (; rest >= 1; G3++)
				{
					rest--;
				}
			}
		}
	}

	public virtual void GetGiftBoxData()
	{
		GB1 = 0;
		GB2 = 0;
		GB3 = 0;
		if (giftBoxInt > 0)
		{
			int rest = giftBoxInt;
			if (rest >= 100)
			{
				for (; rest >= 100; GB1++)
				{
					rest -= 100;
				}
			}
			if (rest >= 10)
			{
				for (; rest >= 10; GB2++)
				{
					rest -= 10;
				}
			}
			if (rest >= 1)
			{
				for (; rest >= 1; GB3++)
				{
					rest--;
				}
			}
		}
	}

	public virtual void setAddSticker(int tmpInt)
	{
		// Adds to the cached total, so the caller passes a place value. For example, 100 raises C2
		// by one unless it carries into C1.
		episodeInt += tmpInt;
		PlayerPrefs.SetInt(episodeName, episodeInt);
		PlayerPrefs.Save();
		if (episodeName != null)
		{
			GetEpisodeData(episodeName);
		}
	}

	public virtual void setAddGift(int tmpInt)
	{
		giftInt += tmpInt;
		string key = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(episodeName, "Gift");
		PlayerPrefs.SetInt(key, giftInt);
		PlayerPrefs.Save();
		if (episodeName != null)
		{
			GetEpisodeData(episodeName);
		}
	}

	public virtual void setAddGiftBox(int tmpInt)
	{
		giftBoxInt += tmpInt;
		string key = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(episodeName, "GiftBox");
		PlayerPrefs.SetInt(key, giftBoxInt);
		PlayerPrefs.Save();
		if (episodeName != null)
		{
			GetEpisodeData(episodeName);
		}
	}

	public virtual void Main()
	{
	}
}
