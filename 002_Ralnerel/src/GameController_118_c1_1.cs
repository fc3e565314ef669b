/*
 * Runs the first stage, where the player taps one of three home effects. Each click is raycast
 * from cam, and a hit on a "CollisionBox" object is matched against animalHomeEff. The matched
 * index picks the outcome in CheckAnswer. Indices 0 and 1 play fail feedback and reopen touch
 * after two seconds. Index 2 plays success feedback and, four seconds after the tap, activates
 * gameCon2 and sends it Init. Init turns on touch and the idle reminder, and both stay off while
 * an answer plays out.
 */
using UnityEngine;
using System.Collections;

public class GameController_118_c1_1 : MonoBehaviour 
{
	public GameObject[] animalHomeEff = new GameObject[3];
	
	public GameObject gameCon2;
	public GameObject gameObjectGroup;
	
	public GameObject[] animal = new GameObject[3];
	
	
	
	public Camera cam;
	
	private Ray ray;
	private RaycastHit hit;
	
	public bool enableTouch = false;
	
	public GameObject[] gameSound;
	
	public GameObject startActionItem;
	
	public GameObject successActionItem;
	public GameObject failActionItem;
	
	public GameObject waitActionItem;
	
	public float waitTouchMax;
	public float waitTime;
	public bool b_time;
	
	// Use this for initialization
	void Start () 
	{
	
	}

	private void Init()
	{
		enableTouch = true;
		
		b_time = true;
		waitTime = waitTouchMax;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && enableTouch)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(Time.timeScale == 0f)
				{
					return;
				}

				if(hit.transform.gameObject.tag == "CollisionBox")
				{
					ClickObj(hit.transform.gameObject);
				}
			}
		}
		
		
		
		if(b_time == true)
		{
			WaitTimeCheck();
		}
	}
	
	
	private void ClickObj(GameObject hitObj)
	{
		// A CollisionBox hit that is not in animalHomeEff is ignored. A match turns off touch and
		// the timer before the answer coroutine starts.
		for(int i = 0; i < animalHomeEff.Length; i++)
		{
			if(hitObj == animalHomeEff[i])
			{
				gameSound[0].SendMessage("ActionStart");
				
				enableTouch = false;
				
				b_time = false;
				waitTime = waitTouchMax;
				
				StartCoroutine(CheckAnswer(i));
				// The chosen effect is untagged and hidden so it cannot be chosen again, and after
				// a wrong answer it stays hidden.
				hitObj.tag = "Untagged";
				hitObj.SetActive(false);
				
				return;
			}
		}
	}
	
	
    IEnumerator CheckAnswer(int clickNum)
	{
		Debug.Log("animal[clickNum] : " + clickNum);
		animalHomeEff[clickNum].SetActive(false);
		switch(clickNum)
		{
		case 0:
			// 오답
			yield return new WaitForSeconds(1);
			failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			
			// 소리 "무슨일이지?"
			gameSound[2].SendMessage("ActionStart");
			
			yield return new WaitForSeconds(1);
			enableTouch = true;
			
			b_time = true;
			break;
			
		case 1:
			// 오답
			yield return new WaitForSeconds(1);
			failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);

			// 소리 "무슨일이지?"
			gameSound[2].SendMessage("ActionStart");
			
			yield return new WaitForSeconds(1);
			enableTouch = true;
			
			b_time = true;
			break;
		
		case 2:
			// 정답
			// 이펙트 끄기
			animalHomeEff[0].SetActive(false);
			// The chosen index 2 was already hidden at the start, so once the other two are hidden
			// no home effect remains visible.
			animalHomeEff[1].SetActive(false);

			yield return new WaitForSeconds(1);
			successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			
			// 오, 색이 바뀌었다!!
			gameSound[1].SendMessage("ActionStart");
			
			Debug.Log("rightAnswer");
			
			yield return new WaitForSeconds(3);
			// Hands over to the second stage, whose Init hides this stage's object group and this
			// controller's object.
			GoNextGame();
			break;
		}
	}
	
	private void GoNextGame()
	{
		gameCon2.SetActive(true);
		gameCon2.SendMessage("Init");
	}
	
	
	private void WaitTimeCheck()
	{
		
		waitTime -= Time.deltaTime;
		if(waitTime < 0)
		{
			waitTime = waitTouchMax;
			waitActionItem.SetActive(true);
		}
	}
}
