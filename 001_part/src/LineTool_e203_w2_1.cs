/*
 * Holds a single serializable line width setting and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class LineTool_e203_w2_1 : System.Object {
 public float width = 1;
}
