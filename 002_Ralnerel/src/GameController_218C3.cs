/*
 * Start and Update are both empty, so this component does nothing.
 */
using UnityEngine;

public class GameController_218C3 : MonoBehaviour {
   
	void Start () {
	    
	}
	
	void Update () {
	
	}
}
