/*
 * Moves ActionObj to one of several preset targets chosen by index and, if isRotate is set, turns
 * it to match. MoveAction parses the index from a string and stores it, so RotateAction uses the
 * same target; text that is not an integer makes int.Parse throw.
 */
using UnityEngine;

public class EP233_C3_CameraMove : MonoBehaviour
{
	public GameObject ActionObj;
	public GameObject[] TargetObjs;
	private int TargetIndex = 0;
	public float MoveTime = 1.0f;
	public string MoveEaseType = "easeInQuad";
	public bool isRotate = true;
	public float RotateTime = 1.0f;
	public string RotateEaseType = "easeInQuad";

	void Start()
	{
	}

	public void MoveAction( string strIndex )
	{
		TargetIndex = int.Parse( strIndex );
		iTween.MoveTo(ActionObj, iTween.Hash("position",TargetObjs[TargetIndex].transform,"time",MoveTime,"easetype",MoveEaseType));
		if( isRotate ) RotateAction();
	}

	public void RotateAction()
	{
		iTween.RotateTo(ActionObj, iTween.Hash("rotation",TargetObjs[TargetIndex].transform,"time",RotateTime,"easetype",RotateEaseType));
	}
}
