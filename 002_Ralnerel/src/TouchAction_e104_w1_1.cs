/*
 * Sits on each touchable card and forwards a click on that card to
 * GameController_e104_w1_1.ClearObject, together with a toy index read from the card's name. It
 * stops listening once the controller reaches GameEnd or TheEnd, or when no controller component
 * is found.
 */
using UnityEngine;
using System;

public class TouchAction_e104_w1_1 : MonoBehaviour
{
	private GameController_e104_w1_1 GameController;
	
	private GameObject	enableObject;
	private Vector3	originPos = Vector3.zero;
	private string		objectName = string.Empty;
	private bool		isDisable;
	private int			toyIndex;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
		// Looks up the object named "GameController"; without its controller component, this
		// script turns itself off.
		GameController = GameObject.Find("GameController").GetComponent<GameController_e104_w1_1>();
		
		if(GameController == null)
		{
			isDisable = true;
			return;
		}
		
		enableObject = gameObject;
		originPos = enableObject.transform.localPosition;
		
		string[] splitedString = enableObject.name.Split('_');
		objectName = splitedString[0];
		
		// The name text before the first '_' picks the toy index; a prefix other than these three
		// leaves it at 0.
		switch(objectName)
		{
		case "ball":
			toyIndex = 0;
			break;
		case "car":
			toyIndex = 1;
			break;
		case "teddybear":
			toyIndex = 2;
			break;
		}
		
		isDisable = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(isDisable)
		{
			return;
		}
		
		if(GameController.sceneType == GameController_e104_w1_1.SCENE_TYPE.GameEnd || GameController.sceneType == GameController_e104_w1_1.SCENE_TYPE.TheEnd)
		{
			isDisable = true;
			return;
		}
		
		CheckInput();
	}
	
	void FixedUpdate()
	{
		if(isDisable)
		{
			return;
		}
		
		if(GameController.sceneType == GameController_e104_w1_1.SCENE_TYPE.GameEnd || GameController.sceneType == GameController_e104_w1_1.SCENE_TYPE.TheEnd)
		{
			isDisable = true;
			return;
		}
	}
	
	private RaycastHit hit = new RaycastHit();
	
//---< Input Check >------
	private void CheckInput()
	{
		// Clicks count only while the controller has input open, and they are ignored while time
		// is paused.
		if(!GameController.isInputUser)
			return;
		
		if( Input.GetMouseButtonDown(0) )
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit))
			{
				if(Time.timeScale == 0)
				{
					return;
				}
				
				// Every card's script casts the same ray, so comparing full names rather than
				// prefixes makes only the touched card react.
				if( hit.transform.gameObject.name == enableObject.name)
				{
					GameController.ClearObject(enableObject, toyIndex);
					
					GameObject effectTouch = Instantiate(GameController.effTouch, hit.point, Quaternion.identity) as GameObject;
					effectTouch.SetActive(true);
				}
			}
			else
			{
				// A click that hits nothing plays the fail sound but does not restart it while it
				// is still playing.
				if(!GameController.sndTouchFail.isPlaying)
				{
					GameController.sndTouchFail.Play();
					Debug.Log ("NoHit....");
				}
			}
		}
	}
}
