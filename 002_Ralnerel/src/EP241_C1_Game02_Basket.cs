/*
 * Drops a basket's contents into an overlapped target and then returns the basket. Trigger events
 * keep ColliderObj on the latest overlapping object whose name contains "washingmachine".
 * CheckColliderObj uses it to pick either the drop sequence or a "fail" callback. The drop is an
 * iTween chain on PutInObj, and each step is launched by the previous one's oncomplete:
 * PutInAction, PutInActionStart, PutInActionComplete, then SendCallBackFunction.
 */
using UnityEngine;

public class EP241_C1_Game02_Basket : MonoBehaviour {

	public GameObject PutInObj;
	public GameObject WashingObjects;
	public GameObject ColliderObj;
	public GameObject WashingMachineObj;
	public GameObject BeforePosition;
	public GameObject AfterPosition;
	public GameObject SE_Success;
	public GameObject SE_Action;
	public GameObject CallBackObject;
	public GameObject Eff_Success;

	private Vector3 vDefaultRotation = Vector3.zero;
	private Vector3 vDefaultPosition = Vector3.zero;
	public float vDefaultMoveTime = 1;
	public float vDefaultMoveDelayTime = 1.0f;

	public float vMoveTime = 0.5f;
	public string strMoveEaseType = "easeInQuad";

	public Vector3 vPutInRotation = Vector3.zero;
	public float fRotationTime = 0.5f;
	public string strRotateEaseType = "easeInQuad";

	public Vector3 vPutInDistance = Vector3.zero;
	public float vPutInTime = 1;
	public string strPutInEaseType = "easeInQuad";

	public string CallBackFunctionName = "CallBackBasket";

	// Use this for initialization
	void Start () {
		// Read once, so GoDefaultPosition returns PutInObj to its scene-start spot, not to
		// BeforePosition.
		vDefaultPosition = PutInObj.transform.position;
		vDefaultRotation = PutInObj.transform.eulerAngles;
	}

	public void GoDefaultPosition()
	{
		// PutInObj holds still for vDefaultMoveDelayTime first; with the defaults it waits 1 s,
		// then moves for 1 s.
		iTween.MoveTo
			(
				PutInObj,	
				iTween.Hash
				(
					"position",vDefaultPosition,
					"time",vDefaultMoveTime,
					"delay",vDefaultMoveDelayTime,
					"easetype",strMoveEaseType
				)
			);
	}

	public void CheckColliderObj()
	{
		if(ColliderObj!=null)
		{
			ColliderObj.SendMessage("DefaultScale",SendMessageOptions.DontRequireReceiver);
			PutInAction();
		}
		else
		{
			SendCallBackFunction("fail");
		}
	}

	public void PutInAction()
	{
		if(SE_Success!=null)
		{
			SE_Success.audio.Play();
		}
	
		// The move and the tilt share time and ease so they end together. Only the move carries
		// oncomplete, and oncompletetarget sends that callback to this script instead of to
		// PutInObj.
		iTween.MoveTo
			(
				PutInObj,	
				iTween.Hash
				(
					"position",AfterPosition.transform.position,
					"time",fRotationTime,
					"easetype",strRotateEaseType,
					"oncomplete", "PutInActionStart",
	                "oncompletetarget", gameObject
				)
			);
		iTween.RotateAdd
			(
				PutInObj,	
				iTween.Hash
				(
					"amount",vPutInRotation,
					"time",fRotationTime,
					"easetype",strRotateEaseType
				)
			);
	}

	void PutInActionStart()
	{
		WashingObjects.SetActive(!WashingObjects.activeSelf);
		
		// PutInObj is already at AfterPosition, so it goes out by vPutInDistance and back, ending
		// where it began; e.g. (0,0.3,0) lifts it 0.3 and drops it again.
		Vector3[] vPath = new Vector3[2]
		{
			AfterPosition.transform.position+vPutInDistance,AfterPosition.transform.position
		};
		iTween.MoveTo
			(
				PutInObj,	
				iTween.Hash
				(
					"path",vPath,
					"time",vPutInTime,
					"easetype",strPutInEaseType,
					"oncomplete", "PutInActionComplete",
	                "oncompletetarget", gameObject
				)
			);
	}

	void PutInActionComplete()
	{
		SE_Action.audio.Play();

		ColliderObj.SendMessage("ShowWashingObjects",WashingObjects.name,SendMessageOptions.DontRequireReceiver);
		
		iTween.RotateAdd
			(
				PutInObj,	
				iTween.Hash
				(
					"amount",-vPutInRotation,
					"time",vMoveTime,
					"easetype",strRotateEaseType
				)
			);
		
		// Without CallBackObject the chain stops at BeforePosition, and GoDefaultPosition is never
		// reached.
		if(CallBackObject!=null)
		{
			iTween.MoveTo
				(
					PutInObj,	
					iTween.Hash
					(
						"position",BeforePosition.transform,
						"time",vMoveTime,
						"easetype",strMoveEaseType,
						"oncomplete","SendCallBackFunction",
						"oncompletetarget",gameObject,
						"oncompleteparams","success"
					)
				);
		}
		else
		{
			iTween.MoveTo
				(
					PutInObj,	
					iTween.Hash
					(
						"position",BeforePosition.transform,
						"time",vMoveTime,
						"easetype",strMoveEaseType
					)
				);
		}
	}

	/// <summary>
	/// Both branches dereference CallBackObject; only "success" shows Eff_Success and sends
	/// PutInObj home.
	/// </summary>
	void SendCallBackFunction(string strIndex)
	{
		if(strIndex=="success")
		{
			CallBackObject.SendMessage(CallBackFunctionName,strIndex,SendMessageOptions.DontRequireReceiver);
			if(Eff_Success!=null)
			{
				Eff_Success.SetActive(true);
			}

			GoDefaultPosition();
		}
		else
		{
			CallBackObject.SendMessage("ResetTouch",SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Only the latest matching object is kept, and leaving any matching one clears it even if
	/// another still overlaps.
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
