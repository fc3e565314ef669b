using UnityEngine;

/// <summary>
/// A prop that the cut-scenes move, jump and turn like any other actor.
/// </summary>
public class ActorObject : ActorBase
{
}
