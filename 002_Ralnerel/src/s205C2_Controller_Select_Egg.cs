/*
 * Lets the player pick one egg from checkItem; Start plays the intro right away. The first tap on
 * an egg closes input, moves one ancestor up a level in the hierarchy, sends the index to
 * successActionItem, and passes the egg to painter as the paint plane. After one second
 * SetEggPosition tweens the egg's holders to eggMovePosition with a small hop. The target field
 * carries the picked egg from CheckProcess to the coroutine.
 */
using UnityEngine;
using System.Collections;

public class s205C2_Controller_Select_Egg : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] checkItem;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public Transform eggMovePosition;
	public GameObject painter;
	
	/// <summary>
	/// True until an egg is picked; nothing here sets it back.
	/// </summary>
	private bool bTouchMode =true;
	
	private Ray ray;
	private RaycastHit hit;
	
	private GameObject target ;
	
	void Start ()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void Update ()
	{
		if(bTouchMode== false) return;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform ==RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount >0)
			{
				if(Input.touches[0].phase ==TouchPhase.Began)
				{
					ray = cam.ScreenPointToRay(Input.touches[0].position);
					if (Physics.Raycast (ray, out hit, 100)) 
					{
						if (Time.timeScale == 0f) return;
						
						CheckProcess(hit);
					}	
				}
			}
		}
		else//pc버전
		{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 1000)) 
			{
				if (Time.timeScale == 0f) return;
				
				CheckProcess(hit);
			}	
		}
		}
	}
	
	void CheckProcess(RaycastHit hit)
	{
		target = hit.transform.gameObject;
		
		for(int i =0; i <checkItem.Length; i++)
		{		
			if(target == checkItem[i])
			{
				bTouchMode = false;
				
				// The egg's great-grandparent is reparented to its own grandparent, skipping one
				// level; the egg needs at least three ancestors.
				target.transform.parent.parent.parent = target.transform.parent.parent.parent.parent;
				
				successActionItem.SendMessage("SetIndex", i, SendMessageOptions.DontRequireReceiver);
				successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				painter.SendMessage("SetPaintPlane", target, SendMessageOptions.DontRequireReceiver);
				
				// Waits 1 s before the egg moves.
				StartCoroutine("TimeCheck");
			}
		}
	}
	
	IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(1f);
		
		SetEggPosition();
		
	}
	
	void SetEggPosition()
	{
		// Local rotation is zeroed in 0.1 s, before the 0.2 s delay of the move and scale tweens
		// ends.
		iTween.RotateTo(target.transform.parent.parent.gameObject , iTween.Hash("islocal", true, "x", 0, "y", 0, "z", 0,"time", 0.1f,"easetype", iTween.EaseType.easeOutSine));
		// The grandparent moves and the parent scales, both linearly over 0.8 s, so both arrive at
		// 1.0 s.
		iTween.MoveTo(target.transform.parent.parent.gameObject, iTween.Hash("position", 	eggMovePosition.position, "delay", 0.2f, "time", 0.8f,"easetype", iTween.EaseType.linear ));
		
		iTween.ScaleTo(target.transform.parent.gameObject, iTween.Hash("scale", 	eggMovePosition.localScale, "delay", 0.2f, "time", 0.8f,"easetype", iTween.EaseType.linear ));
		
		//알걸음시 조금 움직임
		iTween.MoveBy(target.transform.parent.gameObject, iTween.Hash("y", 0.2f ,"delay",0.2f, "time", 0.4f, "easetype",iTween.EaseType.easeOutQuad ));
		
		// The drop of 0.2 units runs from 0.6 s to 1.0 s and cancels the rise, so the hop ends at
		// the same height when the move finishes.
		iTween.MoveBy(target.transform.parent.gameObject, iTween.Hash("y", -0.2f ,"delay",0.6f, "time", 0.4f, "easetype",iTween.EaseType.easeInCubic ));
		
	}
}
