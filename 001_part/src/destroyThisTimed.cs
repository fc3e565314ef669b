/*
 * Destroys its own game object destroyTime seconds after Start, which is five by default.
 */
using UnityEngine;
using System;

[Serializable]
public class destroyThisTimed : MonoBehaviour {
	
	public float destroyTime = 5;
	
	public virtual void Start () {
		Destroy(gameObject, destroyTime);
	}
	
	public virtual void Update () {
	
	}
}
