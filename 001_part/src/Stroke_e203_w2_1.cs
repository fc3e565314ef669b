using UnityEngine;
using Boo.Lang;

/* Only used to keep state... It has no functions.  Also see the Tools class. */ [System.Serializable]
public class Stroke_e203_w2_1 : System.Object {
 public bool enabled;
 
 /// <summary>
 /// Default width 1.
 /// </summary>
 public float width = 1;
}
