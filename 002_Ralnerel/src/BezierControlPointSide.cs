/*
 * Marks which side a Bezier control point sits on, or None.
 */
using UnityEngine;

public enum BezierControlPointSide 
{
    None,
    Left,
    Right
}
