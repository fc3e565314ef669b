/*
 * Holds a size flag and an index for a cloud object, with no behaviour.
 */
using UnityEngine;

public class CloudType : MonoBehaviour {
	
	public bool isBig = false;
	public int cloudIndex;
	
}
