/*
 * Forwards trigger contacts to the GameManager object by the other collider's name. "Log" and
 * "Log1" send Log_Colleder on enter and Exit_Colleder on exit. Each listed animal has its collider
 * switched off, so it reports only once, and sends Animal_Colleder with a fixed index: 0 to 9 in
 * the order listed from the bear, and 10 for the jaguar. Names not listed are ignored.
 */
using System;
using UnityEngine;

[Serializable()]
public class ep202C3_Colleder_Listenter : MonoBehaviour {
	
	public GameObject GameManager;
	
	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		
		
		switch (other.gameObject.name) {
		case "Log":
		case "Log1":
			GameManager.SendMessage("Log_Colleder");
			break;
			
			/** 動物碰撞檢查 **/
			
		case "npc_baby_jaguar_02":
			// Switching off the animal's collider stops it from entering this trigger again.
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 10);
			break;
			
		case "npc_bear":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 0);
			break;
			
		case "npc_cat_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 1);
			break;
			
		case "npc_deer_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 2);
			break;
			
		case "npc_horse_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 3);
			break;
			
		case "npc_pig_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 4);
			break;
			
		case "npc_rabbit_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 5);
			break;
			
		case "npc_racoon":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 6);
			break;
			
		case "sheep_mommy_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 7);
			break;
			
		case "npc_sleddog_father_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 8);
			break;
			
		case "npc_zebra_02":
			other.gameObject.collider.enabled = false;
			GameManager.SendMessage("Animal_Colleder", 9);
			break;
		}
		
	}
	
	
	public virtual void OnTriggerExit(Collider other) {
		
		switch(other.gameObject.name){
			case "Log":
			case "Log1":
				
				GameManager.SendMessage("Exit_Colleder");
				
				break;
			
		}
		
		
	}
	
}
