/*
 * Holds a position point's id, its place name and the object placed on it; Start sets myObject to
 * null, so any object set before Start is dropped.
 */
using System;
using UnityEngine;

[Serializable]
public class s208C3_PosPoint : MonoBehaviour
{
	private GameObject myObject;
	public int myID;
	public string myPlace;

	public s208C3_PosPoint() {}
	public virtual void Start() {
		myObject=null;
	}

	public virtual void Update() {
		
	}

	public virtual void Set_myObject(GameObject go) {
		myObject=go;
	}

	public virtual GameObject Get_myObject() {
		return myObject;
	}
	
	public virtual void Set_myID(int i) {
		myID=i;
	}

	public virtual int Get_myID() {
		return myID;
	}

	public virtual void Set_myPlace(string s) {
		myPlace=s;
	}
	
	public virtual string Get_myPlace() {
		return myPlace;
	}
}
