/*
 * Control point exposing a read-only side and a settable current position.
 */
using UnityEngine;


public interface IBezierControlPoint
{
    BezierControlPointSide Side { get; }

    Vector3 CurrentPosition { get; set; }
}
