/*
 * Loads and stores a per-episode letter flag in PlayerPrefs, under the config's episodeName with
 * "letter" appended. GetData reloads the config and reads the flag, treating 1 as received and 0
 * as not. If the key is absent, GetData creates it with the value 0. SetData writes under the key
 * that GetData last built, so GetData must run first.
 */
using UnityEngine;


[System.Serializable]
public class letterDataManager : MonoBehaviour {

	private string letterEpisodeName;
	
	private bool bLetter;

	private letterConfig letterCfg;

	public virtual void Start () 
	{
		Debug.Log("letterDataManager - Start()");

		GetConfig();
	}
	
	public virtual void Update () 
	{
	
	}


	public virtual void GetConfig()
	{
		Debug.Log("letterDataManager - GetConfig()");
		
		GameObject getLetterCfg = GameObject.Find("_letterConfig");
		letterCfg = (letterConfig)getLetterCfg.GetComponent("letterConfig");
		
		if( !getLetterCfg )
			Debug.Log("Not Find letterCfg");
	}
	
	
	public virtual void GetData()
	{
		GetConfig();

		Debug.Log("letterDataManager - GetData()");
		
		if( letterCfg.episodeName != null )
		{
			letterEpisodeName = letterCfg.episodeName + "letter";
			
			if( PlayerPrefs.HasKey( letterEpisodeName ) )
			{
				int letterEpisodeName_Type = PlayerPrefs.GetInt( letterEpisodeName );
				
				// A stored value other than 0 or 1 leaves bLetter at its previous value.
				if( letterEpisodeName_Type == 0 )
				{
					Debug.Log( letterEpisodeName + "bLetter = false;");
					bLetter = false;
				}
				else if( letterEpisodeName_Type == 1 )
				{
					Debug.Log( letterEpisodeName + "bLetter = true;" );
					bLetter = true;
				}
			}	
			else
			{
				PlayerPrefs.SetInt( letterEpisodeName, 0);
				PlayerPrefs.Save();
				bLetter = false;
			}
		}
		else
			Debug.Log("데이터를 못가져옴...");
	}
	

	public virtual void SetData(int i)
	{
		PlayerPrefs.SetInt( letterEpisodeName, i );
		Debug.Log("PlayerPrefs.SetInt( letterEpisodeName, i );");
	}	
}
