/*
 * A slot holds one animal and three anchor points: point[0] is the base pose, point[1] is where
 * the animal shows, and point[2] is the exit target. Registration takes an animal, poses it from
 * point[0], marks the slot full and shows it at point[1]. HiddenAnimal moves the animal away or
 * resets it, then frees the slot.
 */
using UnityEngine;

[System.Serializable]
public class Slot_lv1_Review_4th_C1 : MonoBehaviour
{
	public Transform[] point;
	public GameObject myAnimal;
	public bool isTopFullSlot;
	public int myID;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void ShowAnimal()
	{
		myAnimal.transform.position = point[1].transform.position;
	}

	public virtual void OutAnimal()
	{
		myAnimal.SendMessage("GotoTargetPosition", point[2].transform.position, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// "hidden" tweens ground animals and the object named "npc_spider" to point[0] and all other
	/// animals to point[2]. "clear" puts the animal at its default position. Any other string only
	/// frees the slot.
	/// </summary>
	public virtual void HiddenAnimal( string s )
	{
		if( s == "hidden" )
		{
			if( ((Animal_lv1_Review_4th_C1)myAnimal.GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsOnTheGround() )myAnimal.SendMessage("GotoTargetPosition", point[0].transform.position);
			else if( myAnimal.name == "npc_spider" )myAnimal.SendMessage("GotoTargetPosition", point[0].transform.position, SendMessageOptions.DontRequireReceiver);
			else myAnimal.SendMessage("GotoTargetPosition", point[2].transform.position, SendMessageOptions.DontRequireReceiver);
		}
		else if( s == "clear" )((Animal_lv1_Review_4th_C1)myAnimal.GetComponent(typeof(Animal_lv1_Review_4th_C1))).SetDefaultPosition();
		Clear();
	}

	public virtual int GetID()
	{
		return myID;
	}

	public virtual bool GetIsTopFullSlot()
	{
		return isTopFullSlot;
	}

	public virtual GameObject GetMyAnimal()
	{
		return myAnimal;
	}

	public virtual void Registration( GameObject go )
	{
		myAnimal = go;
		myAnimal.SendMessage( "SetBaseTransform", point[0].transform, SendMessageOptions.DontRequireReceiver );
		isTopFullSlot = true;
		ShowAnimal();
	}

	/// <summary>
	/// Frees the slot for placement and lets the animal be chosen again; myAnimal stays set.
	/// </summary>
	public virtual void Clear()
	{
		isTopFullSlot = false;
		myAnimal.SendMessage( "SetIsSelectedObject", false, SendMessageOptions.DontRequireReceiver );
	}

	public virtual void Main()
	{
	}

}
