/*
 * Tracks whether the current episode's letter has been received, using a PlayerPrefs flag named
 * after the episode from the scene's _letterConfig object plus the suffix "letter". GetData
 * refreshes the config and loads the flag into bLetter, creating it as 0 when absent.
 * DidYouGetTheLetter returns the cached flag. SetData writes to the key computed by the last
 * GetData, so GetData must run first.
 */
using System;
using UnityEngine;

[Serializable]
public class letterDataManager_new140207 : MonoBehaviour
{
	private string letterEpisodeName;

	private bool bLetter;

	private letterConfig letterCfg;

	public letterDataManager_new140207()
	{
	}

	public virtual void Start()
	{
		global::UnityEngine.Debug.Log("letterDataManager - Start()");
		GetConfig();
	}

	public virtual void Update()
	{
	}

	public virtual void GetConfig()
	{
		global::UnityEngine.Debug.Log("letterDataManager - GetConfig()");
		GameObject configObject = GameObject.Find("_letterConfig");
		// The component is fetched before the found object is checked.
		letterCfg = (letterConfig)configObject.GetComponent("letterConfig");
		if (!configObject)
		{
			global::UnityEngine.Debug.Log("Not Find letterCfg");
		}
	}

	public virtual bool DidYouGetTheLetter()
	{
		global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("letterDataManager - DidYouGetTheLetter() ", this.bLetter));
		return bLetter;
	}

	public virtual void GetData()
	{
		GetConfig();
		global::UnityEngine.Debug.Log("letterDataManager - GetData()");
		if (letterCfg.episodeName != null)
		{
			letterEpisodeName = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(letterCfg.episodeName, "letter");
			if (PlayerPrefs.HasKey(letterEpisodeName))
			{
				int savedValue = PlayerPrefs.GetInt(letterEpisodeName);
				// Only 0 and 1 change bLetter; any other stored value leaves the previous state in
				// place.
				if (savedValue == 0)
				{
					global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(letterEpisodeName, "bLetter = false;"));
					bLetter = false;
				}
				else if (savedValue == 1)
				{
					global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(letterEpisodeName, "bLetter = true;"));
					bLetter = true;
				}
			}
			else
			{
				PlayerPrefs.SetInt(letterEpisodeName, 0);
				PlayerPrefs.Save();
				bLetter = false;
			}
		}
		else
		{
			global::UnityEngine.Debug.Log("데이터를 못가져옴...");
		}
	}

	public virtual void SetData(int i)
	{
		// No Save call follows, unlike the creation path in GetData.
		PlayerPrefs.SetInt(letterEpisodeName, i);
		global::UnityEngine.Debug.Log("PlayerPrefs.SetInt( letterEpisodeName, i );");
	}

	public virtual void Main()
	{
	}
}
