/*
 * Controls a backpack that steps between five slots and reacts to the balls that enter its
 * trigger. LeftMoveAction and RightMoveAction, sent by the C2 controller, move posIndexNum within
 * 0 to 4 and tween to the matching backPackPos. Catching the correct ball plays the open action,
 * spawns a success effect and sets openCloseBool, which ignores further catches until TimeCheck
 * clears it one second later. The wrong balls each play their own sound.
 */
using UnityEngine;
using System.Collections;

public class ep212_C2_BackPackCon : MonoBehaviour {
	public GameObject correctBall;
	public GameObject[] uncorrectBall;
	public Transform[] backPackPos;
	public GameObject openAction;
	public GameObject closeAction;
	public GameObject moveAction;
	public GameObject[] unCorrectSound;
	public GameObject[] correctSound;
	public GameObject failSound;
	public GameObject successEff;

	bool openCloseBool;
	bool guideBool = true;
	/// <summary>
	/// Starts at slot 2, the middle of the range 0 to 4.
	/// </summary>
	int posIndexNum = 2;
	void OnTriggerEnter(Collider other)
	{
		Debug.Log("OnTriggerEnter  ::"+other.name);
		if(correctBall.name == other.name)
		{
			if(openCloseBool == true)
			{
				// Ignores repeat catches while the one-second open window is still running.
				return;
			}
			openAction.SetActive(true);
			effSuccesssCreat();
			openCloseBool = true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");

		}
		else if(uncorrectBall[0].name == other.name)
		{
			unCorrectSound[0].SetActive(true);
		}
		else if(uncorrectBall[1].name == other.name)
		{
			unCorrectSound[1].SetActive(true);
		}
		else if(uncorrectBall[2].name == other.name)
		{
			unCorrectSound[2].SetActive(true);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void effSuccesssCreat()
	{
		// Each clone is left active and is not tracked or destroyed here.
		GameObject bugeratiOpenEffectInst = Instantiate(successEff, successEff.transform.position,successEff.transform.rotation) as GameObject; 
		bugeratiOpenEffectInst.SetActive(true); 
	}
	void LeftMoveAction()
	{
		// At the leftmost slot the move is ignored, so posIndexNum never drops below 0.
		if(posIndexNum <= 0)
		{
			return;
		}
		openAction.SetActive(true);
		posIndexNum--;
		moveAction.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("position",backPackPos[posIndexNum].position,"time",0.4f,"easetype",iTween.EaseType.easeOutExpo));
	}
	void RightMoveAction()
	{
		// At the rightmost slot the move is ignored, so posIndexNum never goes above 4.
		if(posIndexNum >= 4)
		{
			return;
		}
		openAction.SetActive(true);
		posIndexNum++;
		moveAction.SetActive(true);
		iTween.MoveTo(gameObject,iTween.Hash("position",backPackPos[posIndexNum].position,"time",0.4f,"easetype",iTween.EaseType.easeOutExpo));
	}
	IEnumerator TimeCheck()
	{
		while(true)
		{	
			if(openCloseBool == true)
			{
				yield return new WaitForSeconds(1);
				
				// The first correct catch, during the guide, plays no correct sound; later catches
				// pick one of two at random.
				if(guideBool == true)
				{
					guideBool = false;
				}
				else
				{
					int ran = Random.Range(0, 2);//0,1
					correctSound[ran].SetActive(true);
				}
				openCloseBool = false;
			}
			yield return null;
		}
	}
}
