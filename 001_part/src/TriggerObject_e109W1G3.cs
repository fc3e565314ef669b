/*
 * Trigger zone: when an object named vegetable or source enters, it enlarges the frying pan and
 * hands the object to the game controller. When one leaves, it cancels the pan's size change and
 * clears the controller's reference.
 */
using UnityEngine;

[System.Serializable]
public class TriggerObject_e109W1G3 : MonoBehaviour
{
	public GameObject gameController;
	public GameObject fryingpanObject;
	
	public virtual void  Start (){
		
	}

	public virtual void  Update (){
		
	}

	public virtual void  OnTriggerEnter ( Collider other   ){
		if(other.gameObject.name.ToString() == "vegetable" || other.gameObject.name.ToString() == "source")  {
			fryingpanObject.SendMessage("SizeUp");
			gameController.SendMessage("SetTriggerObject", other.gameObject);
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other   ){
		if(other.gameObject.name.ToString() == "vegetable" || other.gameObject.name.ToString() == "source")  {
			fryingpanObject.SendMessage("CancleSizeUpDown");
			gameController.SendMessage("NullTriggerObject");
		}	
	}

}
