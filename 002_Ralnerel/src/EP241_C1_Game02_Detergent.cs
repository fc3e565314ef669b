/*
 * Moves a container onto an overlapped target, pours or shakes it, then reports to CallBackObject.
 * Trigger events keep ColliderObj on the latest object whose name contains "washingmachine".
 * CheckColliderObj then branches on isDetergent. The pour path chains UseDetergent, RotationAction
 * and UseDetergentComplete through iTween oncomplete and reports "success", while the shake path
 * reports "fail". With no overlap it sends ResetTouch and returns the container home.
 */
using UnityEngine;

public class EP241_C1_Game02_Detergent : MonoBehaviour {

	public bool isDetergent = false;

	public GameObject ColliderObj;
	public GameObject Eff_Pour;
	public GameObject SE_Pour;

	public GameObject RotatePosition;
	public GameObject SE_Shake;

	public Vector3 vDefaultPosition = Vector3.zero;
	public GameObject RotationObj; 
	public float fMoveTime = 0.5f;
	public float fMoveDelayTime = 1.0f;
	public string strMoveEaseType = "easeInQuad";

	public Vector3 vShakeRotation = Vector3.zero;
	public float fShakeTime = 1.0f;

	private Vector3 vDefaultRotationAngle = Vector3.zero;
	public Vector3 vRotationAngle = Vector3.zero;
	public float fUseDetergentTime = 1.0f;
	public float fUseDetergentDelayTime = 1.0f;

	public float fRotationTime = 1.0f;
	public string strRotateEaseType = "easeInQuad";
	public GameObject SE_UseDetergent;

	public GameObject CallBackObject;
	public string CallBackFunctionName = "CallBackDetergent";

	// Use this for initialization
	void Start () {
		// Start must run before GoDefaultPosition, which moves RotationObj back to this captured
		// position.
		vDefaultPosition = RotationObj.transform.position;
		vDefaultRotationAngle = RotationObj.transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CheckColliderObj()
	{
		if(ColliderObj!=null)
		{
			ColliderObj.SendMessage("DefaultScale",SendMessageOptions.DontRequireReceiver);

			if(isDetergent)
			{
				UseDetergent();
			}
			else
			{
				Debug.Log("ShakeObject");
				ShakeObject();
			}
		}
		else
		{
			CallBackObject.SendMessage("ResetTouch",SendMessageOptions.DontRequireReceiver);
			GoDefaultPosition();
		}
	}

	public void ShakeObject()
	{
		SE_Shake.audio.Play();
		// oncompletetarget routes the callback to this script; iTween would otherwise call it on
		// RotationObj.
		iTween.ShakeRotation
			(
				RotationObj,
				iTween.Hash
				(
					"amount",vShakeRotation,
					"time",fShakeTime,
					"oncomplete","ShakeObjectComplete",
                	"oncompletetarget",gameObject
				)
			);
	}

	void ShakeObjectComplete()
	{
		SendCallBackFunction("fail");
	}

	public void GoDefaultPosition()
	{
		// Every outcome ends here, and the fMoveDelayTime wait comes before the move; e.g. it
		// stays still for 1 s, then moves for 0.5 s.
		iTween.MoveTo
			(
				RotationObj,	
				iTween.Hash
				(
					"position",vDefaultPosition,
					"time",fMoveTime,
					"delay",fMoveDelayTime,
					"easetype",strMoveEaseType
					)
			);
	}
		
	public void UseDetergent()
	{
		SE_UseDetergent.audio.Play();
		
		CallBackObject.SendMessage("ZoomInCamera",SendMessageOptions.DontRequireReceiver);

		iTween.MoveTo
			(
				RotationObj,	
				iTween.Hash
				(
					"position",RotatePosition.transform,
					"time",fMoveTime,
					"easetype",strMoveEaseType,
					"oncomplete", "RotationAction",
	                "oncompletetarget", gameObject
				)
			);
	}

	void RotationAction()
	{
		if(SE_Pour!=null)
		{
			SE_Pour.audio.Play();
		}

		// Turning the effect off first makes re-enabling restart it even if it was left active.
		Eff_Pour.SetActive(false);
		Eff_Pour.SetActive(true);

		// islocal rotates about RotationObj's own axes; UseDetergentComplete reverses by the same
		// amount, so the tilt is undone.
		iTween.RotateAdd
			(
				RotationObj,	
				iTween.Hash
				(
					"amount",vRotationAngle,
					"time",fUseDetergentTime,
					"easetype",strRotateEaseType,
					"islocal",true,
					"oncomplete", "UseDetergentComplete",
	                "oncompletetarget", gameObject
				)
			);
	}

	void UseDetergentComplete()
	{
		// The delay holds the tilt for fUseDetergentDelayTime before tipping back; with the
		// defaults it waits 1 s, turns for 1 s, then reports "success".
		iTween.RotateAdd
			(
				RotationObj,	
				iTween.Hash
				(
					"amount",-vRotationAngle,
					"time",fRotationTime,
					"easetype",strRotateEaseType,
					"delay",fUseDetergentDelayTime,
					"islocal",true,
					"oncomplete", "SendCallBackFunction",
					"oncompletetarget", gameObject,
					"oncompleteparams", "success"
				)
			);
	}

	/// <summary>
	/// Shared by both outcomes: the pour effect is cleared and the container sent home before the
	/// result string reaches CallBackObject.
	/// </summary>
	void SendCallBackFunction(string strIndex)
	{
		if(Eff_Pour!=null)
		{
			Eff_Pour.SetActive(false);
		}

		GoDefaultPosition();
		
		CallBackObject.SendMessage(CallBackFunctionName,strIndex,SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Only the latest matching object is kept, and leaving any matching one clears it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Contains("washingmachine"))
		{
			ColliderObj = other.gameObject;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name.Contains("washingmachine"))
		{
			ColliderObj = null;
		}
	}
}
