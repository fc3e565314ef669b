/*
 * Turns mouse clicks on objects tagged "CollisionBox" into camera moves and find-item actions, but
 * only while SetOnClick has enabled clicking. Update polls ClickCheck, which only records the hit
 * object and raises bMoveCam. SetTargetCamera later consumes that flag once: it sends the target
 * to the camera and find-item action objects and matches the object by name against
 * interactionItems and answerItems. A matched answer counts toward findCount once, and when every
 * answer has been found the ending action objects are activated. Messages use DontRequireReceiver,
 * so a target without the method raises no error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Controller_ClickMove_E201_w4_treasure : MonoBehaviour
{
	public NavMeshAgent agent ;
	public GameObject actionItem_MoveCam ;
	public GameObject actionItem_FindItem ;
	public GameObject actionItem_FindItemEnding ;
	public GameObject[] actionItem_FindInteractionItem ;
	public GameObject actionItem_Ending ;
	
	public GameObject[] interactionItems ;
	public GameObject[] answerItems ;
	public GameObject temp_CamPos ;
	
	public AudioSource sound_GameEnding ;
	public AudioSource sound_ItemGrab ;
	public AudioSource[] sound_InteractionItems ;
	
	/// <summary>
	/// Latches so the find-item ending is activated at most once, even though SetTargetCamera keeps
	/// running after all answers are found.
	/// </summary>
	bool bItemEnd = false ;
	
	bool bMoveCam = false ;
	GameObject targetObject = null ;
	
	int findCount = 0 ;
	/// <summary>
	/// Answer objects already counted, so findCount reaches answerItems.Length only when each
	/// distinct answer has been clicked.
	/// </summary>
	HashSet<GameObject> foundAnswers = new HashSet<GameObject>() ;
	
	bool onclick = false ;
	
	// Use this for initialization
	public virtual void Start (){
		findCount = 0 ;
	}
	
	// Update is called once per frame
	public virtual void Update (){
		// Clicks are ignored entirely until SetOnClick sets onclick.
		if( onclick == true ) ClickCheck() ;
	}
	
	public virtual void SetTargetCamera (){
	
		// The flag is cleared before the work, so one click leads to one pass and a new click must
		// set it again.
		if( bMoveCam ){
			
			bMoveCam = false ;
			
			if( targetObject != null ){
				actionItem_MoveCam.SendMessage( "SetTarget", targetObject, SendMessageOptions.DontRequireReceiver ) ;
				actionItem_FindItem.SendMessage( "SetObject", targetObject, SendMessageOptions.DontRequireReceiver ) ;
				
				// This check uses the findCount from earlier clicks, because this click's answer
				// is counted further below.
				if( findCount == answerItems.Length ){
					actionItem_Ending.SetActive( true ) ;
				actionItem_Ending.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver ) ;
				}
				
				//--------- Check Interaction Object --------//
				int interaction_count = 0 ;
				// interaction_count tracks the array position, so the Nth entry of
				// actionItem_FindInteractionItem pairs with the Nth interactionItem. Matching is
				// by name, not by reference.
				foreach( GameObject go in interactionItems ){
					if( targetObject.name == go.name ){
						actionItem_FindInteractionItem[ interaction_count ].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver ) ;
						
						if( interaction_count == 0 ){
							// The camera anchor is placed at the target and pulled back one unit
							// on z. For example, a target at (2, 0, 5) gives an anchor at (2, 0,
							// 4). Only the first two interaction items move the camera this way.
							temp_CamPos.transform.position = targetObject.transform.position ;
							var targetZ = temp_CamPos.transform.position.z - 1 ;
							
							var camPos  = temp_CamPos.transform.position;
							camPos.z = targetZ;
							temp_CamPos.transform.position = camPos;
							
							actionItem_MoveCam.SendMessage( "SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver ) ;
							
						}else if( interaction_count == 1 ){
							temp_CamPos.transform.position = targetObject.transform.position ;
							var targetZ = temp_CamPos.transform.position.z - 1 ;
							
							var camPos  = temp_CamPos.transform.position;
							camPos.z = targetZ;
							temp_CamPos.transform.position = camPos;
							
							actionItem_MoveCam.SendMessage( "SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver ) ;
						}
						break ;
					}
					interaction_count++ ;
				}
				
				
				
				//--------- Check Answer Object --------//
				int answer_count = 0 ;
				foreach( GameObject go in answerItems ){
					if( targetObject.name == go.name ){
						
						temp_CamPos.transform.position = targetObject.transform.position ;
						var targetZ = temp_CamPos.transform.position.z - 1 ;
						
						var camPos  = temp_CamPos.transform.position;
						camPos.z = targetZ;
						temp_CamPos.transform.position = camPos;
						
						actionItem_MoveCam.SendMessage( "SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver ) ;
						
						// Each answer object raises findCount only the first time it is clicked.
						if( foundAnswers.Add( go ) ) findCount++ ;
						
						// answer_count is the matched answer's position in answerItems, which
						// tells the find-item action which answer was found.
						actionItem_FindItem.SendMessage( "SetIndex", answer_count, SendMessageOptions.DontRequireReceiver ) ;
						actionItem_FindItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver ) ;
						
						break ;
					}
					answer_count++ ;
				}
				
				
				if( bItemEnd == false && findCount == answerItems.Length ){ bItemEnd = true ;
					actionItem_FindItemEnding.SetActive( true ) ;
					actionItem_FindItemEnding.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver ) ;
				}
				
				// Sent last, so the camera uses the most recent SetTarget: the anchor if an item
				// matched, otherwise targetObject itself.
				actionItem_MoveCam.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver ) ;
			}
		}
	}
	
	
	public virtual void ClickCheck (){
		// Get Mouse Input info. and Save the point into the variable.
		// Using this function, This Script Control Player via mouse click!
		if( Input.GetMouseButtonDown( 0 ) ){
			
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition ) ;
			RaycastHit hit = new RaycastHit() ;
			
			if (Physics.Raycast(ray, out hit)){
				
				// The hit is discarded while timeScale is 0.
				if (Time.timeScale == 0) return ;  //overray crash prevention
				
				// Clicking anything without the CollisionBox tag clears any pending target, so a
				// miss cancels an earlier click that has not been handled yet.
				if( hit.transform.tag == "CollisionBox" ){
					bMoveCam = true ;
					targetObject = hit.transform.gameObject ;
				}else{
					bMoveCam = false ;
					targetObject = null ;
				}
				
			}
		}
	}
	
	
	
	public virtual void SetOffClick (){
		onclick = false ;
	}
	public virtual void SetOnClick (){
		onclick = true ;
	}
}
