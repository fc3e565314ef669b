/*
 * Holds a single serializable width value defaulting to 1; it has no behaviour.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class LineTool_231_c3
{
	public float width = 1;
}
