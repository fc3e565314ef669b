/*
 * Turns its own collider off on the second DushTouch call, so the object takes at most two
 * touches.
 */
using UnityEngine;

public class e106_w1_game2_DustCheck : MonoBehaviour {

	// Use this for initialization
    public int touchCount = 0;
	void Start () 
    {
	
	}
	
   void DushTouch()
   {
       touchCount++;
       if (touchCount > 1)
       {
           gameObject.collider.enabled = false;
       }

   }
	
}
