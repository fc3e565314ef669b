/*
 * Adds an UnlockRotation method that clears the inherited needBaseRotation flag on the camera
 * actor.
 */
using UnityEngine;

public class ActorCam_E206_W2 : ActorCam
{
	void UnlockRotation() { needBaseRotation = false; }
}
