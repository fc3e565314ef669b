/*
 * Checks the order in which this object enters numbered "t_Sphere" triggers, counting consecutive
 * correct entries and sending Bad_Reaction to subGame02_Manager on a wrong step. Each sphere's
 * number comes from its e201w4_match_t_Sphere component and is compared with the previous one. A
 * wrong step resets the counter to -1, and the next sphere entered starts a new run at 1.
 */
using System;
using UnityEngine;

[Serializable]
public class e201w4_match_Drag_Input_Object : MonoBehaviour
{
	private int complete_Trigger_Counter ;
	private int old_Trigger_Object_Number ;
	public GameObject subGame02_Manager ;
	
	// Use this for initialization
	public virtual void Start (){
	}
	
	// Update is called once per frame
	public virtual void Update (){
	}
	
	public virtual void OnTriggerEnter ( Collider other  ){
		
		if( other.gameObject.name == "t_Sphere" ){
			
			// A negative counter marks a fresh run, so whichever sphere is entered first is
			// accepted.
			if( complete_Trigger_Counter < 0 ){
				old_Trigger_Object_Number = other.gameObject.GetComponent< e201w4_match_t_Sphere >().myNumber ;
				complete_Trigger_Counter = 0 ;
				complete_Trigger_Counter ++ ;
			}else{
				
				int cur = other.gameObject.GetComponent< e201w4_match_t_Sphere >().myNumber ;
				
				// Sphere 0 is rejected only right after 1, and sphere 11 only right after 0. Any
				// other number must be strictly greater than the previous one: 3 then 5 counts,
				// while 5 then 4 or 5 then 5 resets.
				if( cur == 0 ){
					
					if( old_Trigger_Object_Number == 1 ){
						ReSet_complete_Trigger_Counter() ; old_Trigger_Object_Number = -1 ;
						subGame02_Manager.SendMessage( "Bad_Reaction" ) ;
					}else{
						old_Trigger_Object_Number = other.gameObject.GetComponent< e201w4_match_t_Sphere >().myNumber ;
						complete_Trigger_Counter ++ ;
					}

					
				}else if( cur == 11 ){
					
					if( old_Trigger_Object_Number == 0 ){
						ReSet_complete_Trigger_Counter() ; old_Trigger_Object_Number = -1 ;
						subGame02_Manager.SendMessage( "Bad_Reaction" ) ;
					}else{
						old_Trigger_Object_Number = other.gameObject.GetComponent< e201w4_match_t_Sphere >().myNumber ;
						complete_Trigger_Counter ++ ;
					}
					
				}else{
					
					if( other.gameObject.GetComponent< e201w4_match_t_Sphere >().myNumber - old_Trigger_Object_Number <= 0 ){
						ReSet_complete_Trigger_Counter() ; old_Trigger_Object_Number = -1 ;
						subGame02_Manager.SendMessage( "Bad_Reaction" ) ;
					}else{
						old_Trigger_Object_Number = other.gameObject.GetComponent< e201w4_match_t_Sphere >().myNumber ;
						complete_Trigger_Counter ++ ;
					}
					
				}
			}
		}
	}

	/// <summary>
	/// Returns the length of the current correct run, or -1 right after a reset.
	/// </summary>
	public virtual int Get_complete_Trigger_Counter (){
		return complete_Trigger_Counter ;
	}

	public virtual void ReSet_complete_Trigger_Counter (){
		complete_Trigger_Counter = -1 ;
	}
}
