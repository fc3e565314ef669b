/*
 * Holds an id and a location name set in the inspector; the touch controller reads them through
 * the getters when an icon is hit.
 */
using UnityEngine;

[System.Serializable]
public class pritevioWorld_Icon : MonoBehaviour
{
	public int id;
	public string locationName;
	
	void  Start (){
	}
	
	void  Update (){
	}
	
	public virtual int  Get_id (){
		return id;
	}
	
	public virtual string  Get_LocationName (){
		return locationName;
	}
}
