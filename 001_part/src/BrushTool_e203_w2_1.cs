using UnityEngine;

/* Only used to keep state... It has no functions.
  Also see the Stroke class. */
[System.Serializable]
public class BrushTool_e203_w2_1 : System.Object {
 public float width = 1;
 public float hardness;
 /// <summary>
 /// Default spacing 10.
 /// </summary>
 public float spacing = 10;
}
