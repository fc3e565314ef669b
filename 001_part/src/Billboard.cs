/*
 * Serializable data holding a flag, a camera object and a rotation that starts zeroed.
 */
using UnityEngine;
using System;

[Serializable]
public class Billboard {
	public bool bilbodFlag;
    public GameObject mcamera;
    public Vector3 rotationbilbod;

    public Billboard() {
	    rotationbilbod = Vector3.zero;
    }
}
