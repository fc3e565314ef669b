/*
 * Runs the third stage, where the bee and the bird are dragged to their homes. Init repeats the
 * second stage's setup: it shows this stage's objects, hides the second stage, and reconfigures
 * the shared dragCon with successTotalCount (8 by default) and this stage's items. Init also
 * clears dragCon's isEnd, and GameStart then turns dragging on and shows the guide.
 */
using UnityEngine;

public class GameController_118_c1_3 : MonoBehaviour 
{

	public GameObject gameCon2;
	public GameObject gameObjectGroup;
	
	public DragCon_118_c1 dragCon;
	
	public bool startGame = false;
	
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public GameObject waitActionItem_2;
	
	public int successTotalCount = 8;
	
	public GameObject plane_Bee;
	public GameObject plane_Bird;
	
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
		Debug.Log("3_init");
		gameObjectGroup.SetActive(true);
		
		gameCon2.GetComponent<GameController_118_c1_2>().gameObjectGroup.SetActive(false);
		gameCon2.SetActive(false);
		
		dragCon.gameObject.SetActive(true);
		
		dragCon.SendMessage("EnableGameClick",false);
		dragCon.SendMessage("SetsuccessTotalCount", successTotalCount);
		dragCon.GetComponent<DragCon_118_c1>().waitActionItem = waitActionItem;
		dragCon.GetComponent<DragCon_118_c1>().waitActionItem_2 = waitActionItem_2;
		dragCon.GetComponent<DragCon_118_c1>().endActionItem = endActionItem;
		dragCon.GetComponent<DragCon_118_c1>().guide = guide;
		
		// isEnd can still be set from the second stage's final mole drop, so it is cleared here.
		dragCon.SendMessage("EndFalse");
		
		guide.SetActive(false);
	}

	private void GameStart()
	{
		dragCon.SendMessage("EnableGameClick", true);
		guide.SetActive(true);
	}
}
