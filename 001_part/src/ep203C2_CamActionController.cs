/*
 * Switches the camera between rotating and fixed mode by sending SetCamMode, judged each frame by
 * how close baseCharacter is to the nearest crossroads point; a boots click forces rotating mode
 * for 3 seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityScript.Lang;
using System.Collections;

using Boo.Lang;
[Serializable]
public class ep203C2_CamActionController : MonoBehaviour
{

	public Camera targetCamera;
	public GameObject baseCharacter;
	public GameObject[] crossRoads_Point;
	private float distance;
	private float nearestDis;
	private bool isRotateCam;
	private bool bBootsBackClick;

	public virtual void Start()
	{
		isRotateCam = false;		
		bBootsBackClick = false;	
	}

	public virtual void Update()
	{
		process_CrossRoads();
	}

	public virtual void process_CrossRoads()
	{
		// Starting at 1000 means no points, or only points 1000 or more away, count as far.
		nearestDis = 1000f;
		distance = 0;

		foreach(GameObject point in crossRoads_Point)
		{
			distance = Vector3.Distance(baseCharacter.transform.position, point.transform.position);
			if(nearestDis > distance)
				nearestDis = distance;
		}
		
		// While bBootsBackClick is set, SetCamMode true is sent every frame, even if already
		// rotating.
		if((nearestDis < 4.5f && !isRotateCam) || bBootsBackClick)
		{
			SetRotateCamSetup();
		}
		else if(nearestDis >= 4.5f && isRotateCam)
		{
			// isRotateCam makes each switch fire once as the 4.5 threshold is crossed.
			SetFixedCamSetup();
		}
	}

	public virtual void SetFixedCamSetup()
	{
		targetCamera.SendMessage("SetCamMode", false);
		isRotateCam = false;
		
	}
	public virtual void SetRotateCamSetup()
	{
		targetCamera.SendMessage("SetCamMode", true);
		isRotateCam = true;
		
	}

	
	/// <summary>
	/// Holds bBootsBackClick true for 3 seconds while running as a coroutine.
	/// </summary>
	public virtual IEnumerator BootsBackClick()
	{
		bBootsBackClick = true;
		yield return new WaitForSeconds(3);
		bBootsBackClick = false;
	}

	public virtual void Main()
	{

	}

}
