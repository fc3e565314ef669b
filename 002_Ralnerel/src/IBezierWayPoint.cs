using UnityEngine;

/// <summary>
/// A waypoint exposes its two control handles and its current position for curve sampling.
/// </summary>
public interface IBezierWaypoint {
    /// <summary>
    /// Returns a reference to the leftPoint of the control point
    /// </summary>
    IBezierControlPoint LeftPoint
    {
        get;
    }

    /// <summary>
    /// Returns a reference to the rightPoint of the control point
    /// </summary>
    IBezierControlPoint RightPoint
    {
        get;
    }

    /// <summary>
    /// Returns the current position.
    /// </summary>
    /// <value>The current position.</value>
    UnityEngine.Vector3 CurrentPosition
    {
        get;
    }
}
