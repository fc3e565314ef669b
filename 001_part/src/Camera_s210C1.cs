using System;
using UnityEngine;

/// <summary>
/// Moves the camera between the ghost's hierarchy, to follow it, and its own resting hierarchy.
/// </summary>
[Serializable]
public class Camera_s210C1 : MonoBehaviour
{
	public Transform ghostHierarchy;
	public Transform CameraHierarchy;

	// Use this for initialization
	public virtual void Start()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		
	}
	
	public virtual void SetFollowGhost()
	{
		// Reparenting keeps the world transform in place, so the camera carries the ghost's motion
		// from here with no jump.
		transform.parent=ghostHierarchy.transform;
	}
	
	public virtual void UnSetFollowGhost()
	{
		transform.parent=CameraHierarchy.transform;
	}
}
