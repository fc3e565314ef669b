/*
 * Runs the second stage, where moles are dragged into their houses through the shared
 * DragCon_118_c1. Init shows this stage's objects, hides the first stage, configures dragCon with
 * touch off, sets the success total and this stage's items and guide, and sends Init to every
 * mole. GameStart turns dragging on and sends BehaviorStart to each mole. EndGame waits two
 * seconds, then activates and initialises gameCon3.
 */
using UnityEngine;
using System.Collections;

public class GameController_118_c1_2 : MonoBehaviour 
{
	public GameObject gameCon1;
	public GameObject gameObjectGroup;
	
	public GameObject gameCon3;
	
	public DragCon_118_c1 dragCon;
	
	public GameObject[] goal_moleHouse = new GameObject[5];
	
	
	public GameObject[] gameSound;
	
	public bool startGame = false;
	
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public GameObject waitActionItem_2;
	
	public int successTotalCount = 5;
	
	public GameObject[] moleOBJ = new GameObject[5];
	
	public GameObject plane_Mole;
	
	public GameObject guide;
	

	
	// Use this for initialization
	void Start ()
	{
		Init();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	
	private void Init()
	{	
		Debug.Log("2_init");
		gameObjectGroup.SetActive(true);
		
		gameCon1.GetComponent<GameController_118_c1_1>().gameObjectGroup.SetActive(false);
		gameCon1.SetActive(false);
		
		dragCon.gameObject.SetActive(true);
		
		// Dragging stays off until GameStart, so moles cannot be picked up during setup.
		dragCon.SendMessage("EnableGameClick",false);
		dragCon.SendMessage("SetsuccessTotalCount",successTotalCount);
		dragCon.GetComponent<DragCon_118_c1>().waitActionItem = waitActionItem;
		dragCon.GetComponent<DragCon_118_c1>().waitActionItem_2 = waitActionItem_2;
		dragCon.GetComponent<DragCon_118_c1>().endActionItem = endActionItem;
		dragCon.GetComponent<DragCon_118_c1>().guide = guide;
		
		for(int i = 0; i < moleOBJ.Length; i++)
		{
			moleOBJ[i].SendMessage("Init");
		}
		
		guide.SetActive(false);
	}

	private void GuideStart()
	{
		guide.SetActive(true);
	}

	private void GameStart()
	{
		dragCon.SendMessage("EnableGameClick", true);
		
		for(int i = 0; i < moleOBJ.Length; i++)
		{
			moleOBJ[i].SendMessage("BehaviorStart");
		}
	}
	
	
	private void EndGame()
	{
		// Stopping the coroutine first means a repeated EndGame restarts the two-second wait
		// instead of running two waits.
		StopCoroutine("SetEndGame");
		StartCoroutine("SetEndGame");
	}
	
	IEnumerator SetEndGame()
	{
		yield return new WaitForSeconds(2);
		
		gameCon3.gameObject.SetActive(true);
		gameCon3.SendMessage("Init");
		
	}
}
