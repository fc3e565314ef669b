/*
 * On a mouse press over this object's collider, spawns and activates a copy of targetEffect at the
 * camera ray's origin, unless the game is paused.
 */
using UnityEngine;

[System.Serializable]
public class touchBackgroundEffect : MonoBehaviour {

	public GameObject targetEffect;
	public Camera cam;

	public virtual void Start () {
	
	}
	
	public virtual void OnMouseDown()
	{ 
		if(Time.timeScale == 0) return;
		
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		GameObject effect = Instantiate(targetEffect, ray.origin, Quaternion.identity) as GameObject;
		effect.SetActive(true);		
	}	
}
