// A serialized group of objects, so that an inspector field can hold an array of arrays.
using UnityEngine;

[System.Serializable]
public class GameObjArray {
	public GameObject[] gameObjArray;
}
