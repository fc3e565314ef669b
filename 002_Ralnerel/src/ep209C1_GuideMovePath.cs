/*
 * Shows a guide path. The first run moves objTarget through the path points, leaving a fading mark
 * at each one and a touch guide at startIndex, then hides objTarget and objHand; later runs move
 * only objHand. SetIndex makes its argument the new start, pulses the mark before it, re-fades the
 * marks from the start onward and moves the touch guide there. ActionStart replays the movement
 * from startIndex.
 */
using UnityEngine;

public class ep209C1_GuideMovePath : MonoBehaviour {

	public Transform[] path;
	public Transform originPos;
	
	public GameObject objTarget;
	public GameObject objHand;
	public GameObject objMark;
	public GameObject objTouchGuide;
	
	GameObject[] cloneMark;
	GameObject cloneGuide;
	
	public float speed = 2f;
	
	int startIndex;
	int curMovingIndex;
	
	bool bOnlytMove;
	bool bSingleGuide;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	void Init()
	{
		startIndex = 0;
		curMovingIndex = 0;
		
		cloneMark = new GameObject[path.Length];
		objHand.transform.position = originPos.position;
		objTarget.transform.position = originPos.position;
		
		CheckSingleGuide();
	}
	
	void CheckSingleGuide()
	{
		if(objTarget == objHand)
		{
			bSingleGuide = true;
		}
		else
		{
			bSingleGuide = false;
		}
	}
	
	void SetIndex(int _index)
	{
		startIndex = _index;
		
		PlayAnimation();
		CreateTouchGuide();
	}
	
	void ActionStart()
	{
		curMovingIndex = startIndex;
		
		if(startIndex > 0)
		{
			objHand.transform.position = path[startIndex-1].position;
		}
		else
		{
			objHand.transform.position = originPos.position;
		}
		
		MovePath();
	}
	
	void MovePath()
	{
		Vector3 pos = path[curMovingIndex].position;
		pos.z -= 2;
		
		GameObject moveTarget;
		
		if(bOnlytMove)
		{
			moveTarget = objHand;
		}
		else
		{
			moveTarget = objTarget;
		}
		
		moveTarget.SetActive(true);
		
		// Each leg takes speed / path.Length seconds, for example 0.5 s for speed 2 and 4 points,
		// and ends 2 units lower on z than its point.
		iTween.MoveTo(moveTarget,iTween.Hash("position",
													pos,
													"time",speed / path.Length,
													"easetype",iTween.EaseType.linear,
													"oncomplete","OnMoveComplete",
													"oncompletetarget",gameObject));
	}
	
	void OnMoveComplete()
	{
		if(!bOnlytMove)
		{
			CreateMark();
			
			if(curMovingIndex == startIndex)
			{
				CreateTouchGuide();
			}
		}
		
		curMovingIndex ++ ;
		
		if(curMovingIndex < path.Length)
		{
			MovePath();
		}
		else
		{
			curMovingIndex = 0;
			
			bOnlytMove = true;
			
			objTarget.SetActive(false);
			objHand.SetActive(false);
		}
		
	}
	
	void PlayAnimation()
	{
		// Expects _index to be at least 1 and the marks to have been created by the first run.
		GameObject cloneObj = cloneMark[startIndex-1];
		
		cloneObj.SendMessage("Stop",SendMessageOptions.DontRequireReceiver);
		cloneObj.SendMessage("StartZoomInEffect",SendMessageOptions.DontRequireReceiver);
		
		
		Color cloneMarkColor = default(Color);
		
		for(int i = startIndex; i<path.Length;i++)
		{
			// The remaining marks fade from 1 downward: with 4 points and startIndex 1, marks 1, 2
			// and 3 get 1, 0.67 and 0.33.
			cloneMarkColor.a = 1 - (1/(float)(path.Length - startIndex)) * (i - startIndex);
			cloneMark[i].SendMessage("ChangeAlphaValue",cloneMarkColor.a,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void CreateMark()
	{
		GameObject _clone = Instantiate(objMark,
		                                path[curMovingIndex].position,
		                                new Quaternion(0,0,0,0)) as GameObject;
		
		cloneMark[curMovingIndex] = _clone;
		
		cloneMark[curMovingIndex].SetActive(true);
		
		// First-run alpha steps down by 1 / path.Length, giving 1, 0.75, 0.5 and 0.25 for 4
		// points.
		float _temp = 1 - 1/((float)path.Length) * curMovingIndex;
		
		_clone.SendMessage("ChangeAlphaValue",_temp,SendMessageOptions.DontRequireReceiver);
	}
	
	void CreateTouchGuide()
	{
		Destroy(cloneGuide);
		// Once every point has been reached, the old guide is removed and no new one is placed.
		if(startIndex < path.Length)
		{
			cloneMark[startIndex].SendMessage("StartZoomInMood",SendMessageOptions.DontRequireReceiver);
			cloneGuide = Instantiate(objTouchGuide,
			                   		path[startIndex].position,
			                       	new Quaternion(0,0,0,0)) as GameObject;

			cloneGuide.SetActive(true);
		}
	}
	
	void Destroy(GameObject destroyTarget)
	{
		if(destroyTarget != null)
		{
			Object.Destroy(destroyTarget);
			destroyTarget = null;
		}
	}
}
