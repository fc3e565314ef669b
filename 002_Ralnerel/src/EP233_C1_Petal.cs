/*
 * Gives `PetalObj` two iTween turns, each one full revolution about x over `MoveTime`, which
 * differ only in their ease type.
 */
using UnityEngine;

public class EP233_C1_Petal : MonoBehaviour {
	public GameObject PetalObj;

	public float MoveTime = 0.5f;
	public string ShowEaseType = "easeInQuad";
	public string HideEaseType = "easeInQuad";

	void Start () {
		
	}

	public void ShowObjMove () {
		iTween.RotateBy(PetalObj, iTween.Hash("x", 1.0f, "time", MoveTime, "easetype", ShowEaseType));
	}

	public void HideObjMove () {
		iTween.RotateBy(PetalObj, iTween.Hash("x", 1.0f, "time", MoveTime ,"easetype", HideEaseType));
	}
}
