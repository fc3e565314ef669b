/*
 * Moves ActionObj to TargetObj's position with iTween and, when isRotate is set, turns it to
 * TargetObj's rotation at the same time. TargetObj has to be set, for example through
 * SetTargetObj, before MoveAction, because both tweens read it when they start.
 */
using UnityEngine;

public class EP233_C2_MoveRotateObject : MonoBehaviour
{
	public GameObject ActionObj;
	public GameObject TargetObj;
	public float MoveTime = 1.0f;
	public string MoveEaseType = "easeInQuad";
	public bool isRotate = true;
	public float RotateTime = 1.0f;
	public string RotateEaseType = "easeInQuad";

	void Start()
	{
	}

	void Update()
	{
	}

	public void SetTargetObj( GameObject target )
	{
		TargetObj = target;
	}

	public void MoveAction()
	{
		iTween.MoveTo(ActionObj, iTween.Hash("position",TargetObj.transform,"time",MoveTime,"easetype",MoveEaseType));
		// Rotation starts in the same call, so move and turn run together, each with its own time
		// and easing.
		if( isRotate ) RotateAction();
	}

	public void RotateAction()
	{
		iTween.RotateTo(ActionObj, iTween.Hash("rotation",TargetObj.transform,"time",RotateTime,"easetype",RotateEaseType));
	}
}
