/*
 * StartScrew starts a rotation and a relative move on this object in the same frame, so it turns
 * and travels together like a screw. strEaseTypeKind lists ease names in the inspector only.
 */
using UnityEngine;

public class Ep240_ScrewController : MonoBehaviour {

	public string[] strEaseTypeKind = new string[] {
		"linear (Default)",
		"easeInQuad",
		"easeOutQuad",
		"easeInOutQuad",
		"more option ...."
	};
	string strEaseType = "linear";
	public Vector3 vMoveVector = Vector3.up;
	public float fMoveTime = 1f;
	
	public Vector3 vRotateRate = Vector3.up;
	public float fRotateTime = 1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartScrew(string strEaseTypeOption = "linear") 
	{
		Debug.Log(strEaseTypeOption);
		// An empty string keeps the ease type from the previous call.
		if(strEaseTypeOption.Length > 0)
		{
			strEaseType = strEaseTypeOption;
		}
		// RotateBy reads the amount as fractions of a full turn, so the default Vector3.up gives
		// one turn about y.
		iTween.RotateBy(gameObject, 
						iTween.Hash("amount", vRotateRate
									, "time", fRotateTime
									, "easetype", strEaseType));
						
		// With equal fMoveTime and fRotateTime, the move and the rotation finish together.
		iTween.MoveAdd(gameObject, 
						iTween.Hash("amount", vMoveVector
									, "time", fMoveTime
									, "easetype", strEaseType));
	}
}
