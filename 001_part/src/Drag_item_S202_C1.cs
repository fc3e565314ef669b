/*
 * Moves target (this object by default) to follow the pointer while the left button is held,
 * keeping target's own z. It plays press, drag and release sounds, and hides eff_guide while
 * dragging. Any press anywhere starts the drag. GameEnd stops the sounds and deactivates the
 * object.
 */
using System;

using UnityEngine;

[System.Serializable]
public class Drag_item_S202_C1 : MonoBehaviour 
{
	public Camera	cam;
	public GameObject target = null;
	public GameObject eff_guide;

	public AudioSource se_drag;
	public AudioSource se_press;
	public AudioSource se_release;
	
	private bool mouseState=false;
	private Vector3 MousePos;
	private Vector3 OrignPos;
	
	public void Start () {
		if (target == null)	target = gameObject;
		OrignPos = target.transform.position;
	}

	public void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			mouseState = true;
			se_press.Play();
			eff_guide.SetActive(false);
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			mouseState = false;
			se_release.Play();
			se_drag.Stop();
			
			eff_guide.SetActive(true);
		}
		
		if (mouseState) 
		{
			// The looping drag sound starts only after the press sound has finished.
			if(!se_press.isPlaying && !se_drag.isPlaying)	se_drag.Play();
			
			// The depth given is minus the camera's z; for a camera at z -10 this is 10 units in
			// front, which is world z 0 when the camera faces +z.
			MousePos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z));

			float tempX = MousePos.x ;
			float tempY = MousePos.y ;
			
	       	target.transform.position = new Vector3( tempX, tempY, target.transform.position.z ) ;
		
		}
	}

	/// <summary>
	/// Returns true only when a ray within 20 units hits target and time scale is not 0.
	/// </summary>
	public bool CheckClickItem()
	{
		RaycastHit hit = new RaycastHit();
			
		Ray ray = cam.ScreenPointToRay(Input.mousePosition) ;
        	
		if ( Physics.Raycast( ray, out hit, 20 ) )
		{
			if(Time.timeScale == 0)	return false;
			if(target == hit.transform.gameObject)	return true;
		}
		
		return false;
	}

	public void GameEnd()
	{
		eff_guide.SetActive(false);
		
		se_press.Stop();
		se_drag.Stop();
		se_release.Stop();
		
		
		gameObject.SetActive(false);
	}
}
