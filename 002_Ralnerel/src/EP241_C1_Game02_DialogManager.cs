/*
 * Activates dialog GameObjects on request. Indexed entries take their index as a string parsed
 * with int.Parse, while success and fail pick entries at random.
 */
using UnityEngine;
using System.Collections;

public class EP241_C1_Game02_DialogManager : MonoBehaviour {

	public GameObject[] CS_Guide01;
	public GameObject CS_Guide02;
	public GameObject CS_Guide03;
	public GameObject[] CS_Success;
	public GameObject[] CS_Fail;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;
	public GameObject CS_Cleaning;
	public GameObject CS_ZoomInCamera;
	public GameObject CS_ChangeCamera;

	// Use this for initialization
	void Start () 
	{
	}

	public void Play_CS_Guide01(string strIndex)
	{
		if(CS_Guide01.Length>0)
		{
			// E.g. "0" shows the first entry. A non-numeric string throws FormatException, and an
			// index past the end throws IndexOutOfRangeException, since the guard only checks that
			// the array is non-empty.
			CS_Guide01[int.Parse(strIndex)].SetActive(true);
		}
	}
	
	public void Play_CS_Guide02()
	{
		if(CS_Guide02!=null)
		{
			CS_Guide02.SetActive(true);
		}
	}

	public void Play_CS_Guide03()
	{
		if(CS_Guide03!=null)
		{
			CS_Guide03.SetActive(true);
		}
	}

	public void Play_CS_Success()
	{
		if(CS_Success.Length>0)
		{
			StartCoroutine("SuccessCoroutine");
		}
	}

	IEnumerator SuccessCoroutine()
	{
		int randNum = 0;

		// Draws one random index per frame until it finds an inactive entry, so an already playing
		// success entry is not reused; e.g. with 3 entries and index 1 active, a draw of 1 retries
		// next frame.
		while(true)
		{
			randNum = Random.Range(0,CS_Success.Length);
			if(!CS_Success[randNum].activeSelf)
			{
				CS_Success[randNum].SetActive(true);
				break;
			}

			yield return null;
		}

		yield return null;
	}

	public void Play_CS_Fail()
	{
		if(CS_Fail.Length>0)
		{
			// Unlike success, this may pick an entry that is already active, in which case
			// SetActive(true) changes nothing.
			int randNum = Random.Range(0,CS_Fail.Length);
			CS_Fail[randNum].SetActive(true);
		}
	}

	public void Play_CS_Hints(string strIndex)
	{
		if(CS_Hints.Length>0)
		{
			CS_Hints[int.Parse(strIndex)].SetActive(true);
		}
	}

	public void Play_CS_Clear()
	{
		if(CS_Clear!=null)
		{
			CS_Clear.SetActive(true);
		}
	}

	public void Play_CS_Cleaning()
	{
		CS_Cleaning.SetActive(true);
	}

	public void Play_CS_ZoomInCamera()
	{
		CS_ZoomInCamera.SetActive(true);
	}

	public void Play_CS_ChangeCamera()
	{
		CS_ChangeCamera.SetActive(true);
	}
}
