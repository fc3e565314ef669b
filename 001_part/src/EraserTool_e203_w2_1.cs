/*
 * Holds eraser width and hardness as serializable settings, with no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class EraserTool_e203_w2_1 : System.Object {
 public float width = 1;
 public float hardness = 1;
}
