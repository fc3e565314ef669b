/*
 * Plays gimmickSound when the object is clicked, but only if Update saw its position change since
 * the previous frame, so a still object ignores clicks.
 */
using UnityEngine;

public class GimmickOnTouchWhenMove_S103_C2 : MonoBehaviour {
	
	public AudioSource gimmickSound;
	
	private bool isTouchEnable;
	private Vector3 lastPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(lastPos != gameObject.transform.position)
		{
			SetIsTouchEnable();
		}
		else
		{
			SetIsTouchDisable();
		}
		
		lastPos = gameObject.transform.position;
		
	}
	
	void OnMouseDown(){
		if(isTouchEnable)
		{
			gimmickSound.Play();
		}
	}
	
	void SetIsTouchEnable(){
		isTouchEnable = true;
	}
	
	void SetIsTouchDisable(){
		isTouchEnable = false;
	}
}
