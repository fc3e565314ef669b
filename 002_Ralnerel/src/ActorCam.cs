using UnityEngine;

/// <summary>
/// A camera that the cut-scenes move, turn and point like any other actor.
/// </summary>
public class ActorCam : ActorBase
{
}
