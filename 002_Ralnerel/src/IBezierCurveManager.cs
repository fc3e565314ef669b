/*
 * Declares how a Bezier curve reports positions, by time or by distance.
 */
using UnityEngine;

public interface IBezierCurveManager {

    Vector3 GetPositionAtTime(float time);

    Vector3 GetPositionAtDistance(float distance, float time);
}
