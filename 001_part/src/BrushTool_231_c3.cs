/*
 * Holds serializable width, hardness and spacing values; it has no behaviour of its own.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class BrushTool_231_c3
{
	public float width = 1;
	public float hardness;
	public float spacing = 10;
}
