/*
 * Represents one cave segment. RunRotate turns CaveObj by vAddRotate at a steady rate over
 * fRotateTime, then sends CallBackFunctionName to CallBackObject. ReSetRotate restores the angles
 * captured at Start, and ClearGame hides every hurdle.
 */
using UnityEngine;

public class EP240_C3_Cave : MonoBehaviour {

	public GameObject CaveObj;
	public Transform StartPos;
	public Transform EndPos;
	public GameObject[] HurdleObj;
	public Vector3 vAddRotate = Vector3.zero;
	public float fRotateTime = 1f;
	
	public Vector3 vDefaultRotate;
	
	public GameObject CallBackObject;
	public string CallBackFunctionName = "RotateComplete";
	
	// Use this for initialization
	void Start () {
		// Captured once at Start, so ReSetRotate always returns the cave to its initial angles.
		vDefaultRotate = CaveObj.transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void RunRotate() 
	{
		iTween.RotateAdd(CaveObj ,iTween.Hash("amount", vAddRotate
												, "time", fRotateTime
												, "easetype", iTween.EaseType.linear 
												, "oncomplete", "RotateComplete"
												, "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// iTween reaches this private method by message when the rotation ends. It does nothing if no
	/// callback object is set.
	/// </summary>
	void RotateComplete() 
	{
		if(CallBackObject != null) 
		{
			CallBackObject.SendMessage(CallBackFunctionName);
		}
	}
	
	public void ReSetRotate() 
	{
		CaveObj.transform.eulerAngles = vDefaultRotate;
	}
	
	public void ClearGame() 
	{
		foreach(GameObject _go in HurdleObj)
		{
			_go.SetActive(false);
		}
	}
}
