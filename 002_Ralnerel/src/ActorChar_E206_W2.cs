/*
 * Adds an UnlockRotation method that clears the inherited needBaseRotation flag on the character
 * actor.
 */
using UnityEngine;

public class ActorChar_E206_W2 : ActorChar
{
	void UnlockRotation() { needBaseRotation = false; }
}
