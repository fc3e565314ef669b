/*
 * Adds a parameterless method that clears the inherited needBaseRotation flag.
 */
using UnityEngine;

public class ActorChar_E110_W1 : ActorChar {

	void SetNeedBaseRotationFalse()
	{
		needBaseRotation = false;
	}
}
