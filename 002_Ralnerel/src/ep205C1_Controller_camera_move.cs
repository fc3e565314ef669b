/*
 * Moves the camera with iTween. Move(index) flies to position[index] at speed 2 and, on arrival,
 * chains into ZoomOut, which flies to posZoomOut at speed 1. Each call first stops any tween
 * already running on the camera.
 */
using UnityEngine;

public class ep205C1_Controller_camera_move : MonoBehaviour 
{
	public Transform[] position;//stepNumber	
	public Transform posZoomOut;
	
	private Vector3 originPos;
	
	//cam control
	private float preMouseY;
	private float curMouseY;
	private bool bTouchEnable = false;

    private void Start () 
	{
		originPos = this.gameObject.transform.position;
	}

    private void Update () 
	{
	}
		
	private void ZoomOut()
	{
		iTween.Stop(this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", posZoomOut, "speed", 1.0f));
	}

	private void Move(int index)
	{
		iTween.Stop(this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", position[index].position, 
			"oncomplete", "ZoomOut", "oncompletetarget", this.gameObject, "speed", 2.0f));
	}
}
