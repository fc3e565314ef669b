/*
 * While active, deletes the PlayerPrefs entry named removeEpisodeName together with its Gift and
 * GiftBox keys. It then reuses that field to hold a status message and deactivates its game
 * object, so the work runs once per activation.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class @remove : MonoBehaviour
{
	public string removeEpisodeName;

	public remove()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (base.active)
		{
			if (PlayerPrefs.HasKey(removeEpisodeName))
			{
				PlayerPrefs.DeleteKey(removeEpisodeName);
				string key = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(removeEpisodeName, "Gift");
				PlayerPrefs.DeleteKey(key);
				key = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(removeEpisodeName, "GiftBox");
				PlayerPrefs.DeleteKey(key);
				base.active = false;
				removeEpisodeName = "에피소드 데이터 삭제 성공..";
			}
			else
			{
				removeEpisodeName = "지울 에피소드 데이터 못찾음..";
			}
			base.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
