/*
 * Serializable pair of 2D start and end positions, both starting at the origin.
 */
using UnityEngine;

[System.Serializable]
public class ShapePoint
{

	public Vector2 startPos;
	public Vector2 endPos;

	public ShapePoint()
	{
		startPos = Vector2.zero;
		endPos = Vector2.zero;
	}
}
