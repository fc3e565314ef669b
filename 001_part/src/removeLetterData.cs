/*
 * Resets the current episode's letter flag to 0 instead of deleting it. Start reads the episode
 * name from the _letterConfig object. The first Update while active writes 0 to that name plus
 * "letter" if the key exists, records a status text in resultOfComment and deactivates the game
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class removeLetterData : MonoBehaviour
{
	public string resultOfComment;

	private string EpisodeName;

	private string letterEpisodeName;

	private letterConfig letterCfg;

	public removeLetterData()
	{
	}

	public virtual void Start()
	{
		GetConfig();
	}

	public virtual void GetConfig()
	{
		GameObject configObject = GameObject.Find("_letterConfig");
		letterCfg = (letterConfig)configObject.GetComponent("letterConfig");
		EpisodeName = letterCfg.episodeName;
	}

	public virtual void Update()
	{
		if (base.active)
		{
			letterEpisodeName = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(EpisodeName, "letter");
			if (PlayerPrefs.HasKey(letterEpisodeName))
			{
				PlayerPrefs.SetInt(letterEpisodeName, 0);
				resultOfComment = "에피소드 데이터 삭제 성공..";
			}
			else
			{
				resultOfComment = "지울 에피소드 데이터 못찾음..";
			}
			base.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
