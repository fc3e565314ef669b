/*
 * Holds serializable width and hardness values, both defaulting to 1; it has no behaviour.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class EraserTool_231_c3
{
	public float width = 1;
	public float hardness = 1;
}
