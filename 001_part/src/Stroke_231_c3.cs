/*
 * Holds a serializable enabled flag and a width defaulting to 1; it has no behaviour.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Stroke_231_c3
{
	public bool enabled;
	public float width = 1;
}
