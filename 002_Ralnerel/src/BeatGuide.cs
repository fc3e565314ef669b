/*
 * Sets the guide's material to childMaterials[myIndex] when its Start runs.
 */
using UnityEngine;

public class BeatGuide : MonoBehaviour {
	
	public int myIndex;
	
	public Material[] childMaterials;
	
	void Start () {
		renderer.sharedMaterial = childMaterials[myIndex];
	}
	
	void Update () {
	
	}
}
