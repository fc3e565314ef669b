/*
 * Runs a five-step cloud-tapping minigame. Each tap on an object tagged MiniGameItem replaces it
 * with one of five change clouds, and each step shows that cloud's dialog. After the fifth step
 * the ending sequence plays. Update turns taps into raycasts and runs the idle timer, while
 * CloudChange locks input for the length of a step and then reopens it. randCloud, filled and
 * shuffled by InitValue, sets the order in which the change clouds and dialogs are used. Until
 * InitValue runs, randCloud is all zero.
 */
using UnityEngine;
using System.Collections;

public class GameManager_118_c0 : MonoBehaviour
{
	public Camera				targetCamera;
	
	public GameObject			eff_handTouch;
	public GameObject			eff_endGame;
	
	public GameObject[]			gameSound;
	
	public GameObject			waitActionItem;
	public GameObject			changeEff;
	public GameObject[]			cloud					= new GameObject[5];
	public GameObject[]			changeCloud				= new GameObject[5];
	public GameObject[]			s_dialog				= new GameObject[5];
	public GameObject			s_endGame;
	
	/// <summary>
	/// Change
	/// </summary>
	private int[]				randCloud				= new int[5];
	
	private RaycastHit			hit;
	private Ray					ray;
	private int					ani_value;
	
	private bool[]				isShow					= new bool[5];
	
	/// <summary>
	/// count is the number of finished steps and indexes randCloud; it reaches 5 when the game
	/// ends.
	/// </summary>
	private int					count;
	private int					clickCount;
	
	public bool					enableTouch				= false;
	/// <summary>
	/// waitTime counts down from waitTouchMax while b_time is set, and it is reset to waitTouchMax
	/// whenever input is enabled or locked.
	/// </summary>
	public float				waitTouchMax			= 0.0f;
	public float				waitTime				= 0.0f;
	public bool					b_time					= false;
	
	private void Start ()
	{
		
	}
	
	private void InitValue()
	{
		for (int i = 0 ; i < isShow.Length ; i++)
		{
			isShow[i] = false;
		}
		
		count = 0;
		
		// The shuffle happens before the first tap, so randCloud[count] picks a cloud in random
		// order at each step.
		RandValue();
		UnableClick();
	}
	
	private void RandValue()
	{
		for (int i = 0 ; i < randCloud.Length ; i++)
		{
			randCloud[i] = i;
		}
		
		ShuffleArray();
	}
	
	private void ShuffleArray()
    {
        int[] tempArray = new int[5];
		
		// tempArray now refers to randCloud itself, so the swaps below reorder randCloud in place.
		tempArray			= randCloud;
		
		// 셔플
		for (int i = 0 ; i < tempArray.Length ; i++)
        {
            int rand        = tempArray[i];
            // Integer Random.Range excludes its upper bound, so randIndex runs from 0 to 3.
            int randIndex   = Random.Range(0, tempArray.Length - 1);
			
            tempArray[i]			= tempArray[randIndex];
            tempArray[randIndex]	= rand;
        }
		
		for (int i = 0 ; i < randCloud.Length ; i++)
		{
			Debug.Log(i +" : "+ randCloud[i]);
		}
    }
	
	private void Update()
	{
		if (Input.GetMouseButtonDown(0) && enableTouch == true)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				// While the game is paused (timeScale 0), taps are ignored.
				if (Time.timeScale == 0)
				{
					return;
				}
				
				if (hit.transform.gameObject.tag == "MiniGameItem")
				{
					SetValue (hit.transform.gameObject);
				}
			}
		}
		
		if (b_time == true)
		{
			WaitTimeCheck();
		}
	}
	
	private void SetValue(GameObject hitObj)
	{
		// SendMessage without options needs a receiver for ActionStart on gameSound[0], or Unity
		// logs an error.
		gameSound[0].SendMessage ("ActionStart");
		
		StartCoroutine(CloudChange(hitObj));
	}
	
	private void CloudFx(GameObject hitObj)
	{
		GameObject tempChange 			= Instantiate(changeEff) as GameObject;
		tempChange.transform.parent		= changeEff.transform.parent;
		tempChange.SetActive (true);
		
		// The effect is placed at the tapped object's first child, so every MiniGameItem needs at
		// least one child.
		tempChange.transform.position	= hitObj.transform.GetChild(0).position;
	}
	
	//********************************************************************************************
	//
	// 구름 변경
	//
	//********************************************************************************************
	private IEnumerator CloudChange(GameObject hitObj)
	{
		// Input stays locked for the whole step, so a second tap cannot start an overlapping step
		// and advance count twice.
		UnableClick();
		
		CloudFx (hitObj);
		
		// show
		changeCloud [randCloud[count]].SetActive(true);
		changeCloud [randCloud[count]].transform.position	= hitObj.transform.position;
		
		// hide
		hitObj.tag											= "Untagged";
		// Because the tag was cleared, Update's raycast can no longer treat this object as a
		// MiniGameItem.
		hitObj.SetActive(false);
		
		// A step lasts 4.5 seconds in all: 1.5 seconds before the dialog appears and 3 seconds
		// after it.
		yield return new WaitForSeconds (0.5f);
		
		yield return new WaitForSeconds (1f);
		
		s_dialog [randCloud[count]].SetActive(true);
		
		yield return new WaitForSeconds (3);
		
		count++;
		
		// After the fifth step count is 5, so the ending runs instead of input being reopened.
		if (count >= 5)
		{
			EndGame();
		}
		else
		{
			EnableClick();
		}
	}
	
	private void EndGame()
	{
		// Stopping the coroutine by name first keeps only one SetEndGame running if EndGame is
		// called again.
		StopCoroutine("SetEndGame");
		StartCoroutine("SetEndGame");
	}
	
	private IEnumerator SetEndGame()
	{
		UnableClick();
		
		yield return new WaitForSeconds(1.0f);
		eff_handTouch.SetActive (false);
		
		gameSound [1].SendMessage ("ActionStart");
		eff_endGame.SetActive(true);
		
		yield return new WaitForSeconds(2.5f);
		
		// All change clouds are hidden before s_endGame appears.
		for(int i = 0 ; i < changeCloud.Length ; i++)
		{
			changeCloud[i].SetActive(false);
		}
		
		eff_endGame.SetActive(false);
		
		s_endGame.SetActive(true);
	}
	
	//********************************************************************************************
	//
	// 움직임 대기
	//
	//********************************************************************************************
	private void WaitTimeCheck()
	{
		// Example: with waitTouchMax 5, waitActionItem is activated after about 5 idle seconds,
		// and the timer then rearms for another 5.
		waitTime -= Time.deltaTime;
		
		if (waitTime < 0)
		{
			waitTime	= waitTouchMax;
			waitActionItem.SetActive(true);
		}
	}
	
	private void EnableClick()
	{
		enableTouch			= true;
		b_time				= true;
		waitTime			= waitTouchMax;
	}
	
	private void UnableClick()
	{
		enableTouch			= false;
		b_time				= false;
		waitTime			= waitTouchMax;
		// Locking input also hides the hand hint, which ShowHandTouch turns back on.
		eff_handTouch.SetActive (false);
	}
	
	private void ShowHandTouch()
	{
		eff_handTouch.SetActive (true);
	}
}
