/*
 * Plays dialogue objects by activating them. Most methods activate one assigned object. The
 * indexed ones take the index as a string, because SendMessage passes it that way, and the fail
 * and hint methods pick an entry at random.
 */
using UnityEngine;

public class EP211_C3_DialogManager : MonoBehaviour {
	public GameObject CS_Guide;
	public GameObject[] CS_Success;
	public GameObject[] CS_Fail;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;
	public GameObject CS_ReadyCount;
	public GameObject[] CS_Count;

	// Use this for initialization
	void Start () {
	
	}

	public void Play_CS_Guide()
	{
	  if( CS_Guide != null )
	  {
		  CS_Guide.SetActive(true);
	  }
	}
	
	public void Play_CS_Success(string strIndex)
	{
	  // GameManager sends nSuccessCheckCount.ToString(); an index at or past the array length is
	  // ignored.
	  if( CS_Success.Length > 0 && int.Parse(strIndex) < CS_Success.Length)
	  {
		  CS_Success[int.Parse(strIndex)].SetActive(true);
	  }
	}

	public void Play_CS_Fail()
	{
		if( CS_Fail.Length > 0 )
		{
			// The integer Random.Range excludes its maximum, so any element can be chosen.
			int nRnd = Random.Range(0, CS_Fail.Length);
			
			CS_Fail[nRnd].SetActive(true);
		}
	}

	public void Play_CS_Hints()
	{
		if( CS_Hints.Length > 0 )
		{
			int nRnd = Random.Range(0, CS_Hints.Length);
			CS_Hints[nRnd].SetActive(true);
		}
	}
	
	public void Play_CS_Clear()
	{
	  if( CS_Clear != null )
	  {
		  CS_Clear.SetActive(true);
	  }
	}

	public void Play_CS_ReadyCount()
	{
		if( CS_ReadyCount != null )
		{
			CS_ReadyCount.SetActive(true);
		}
	}

	public void Play_CS_Count(string strIndex)
	{
		if( CS_Count.Length >0 && int.Parse(strIndex) < CS_Count.Length )
		{
			CS_Count[int.Parse(strIndex)].SetActive(true);
		}
	}
}
