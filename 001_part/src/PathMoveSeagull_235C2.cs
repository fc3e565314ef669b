using UnityEngine;
using System;

[System.Serializable]
public class PathMoveSeagull_235C2 : MonoBehaviour
{
	//비행 애니메이션이 활서화될 오브젝트..
	public GameObject       animationWalk;
	//대기 애니메이션이 활서화될 오브젝트..
	public GameObject       animationStop;
	
	public string           movePathName;
	public float            moveTime;
	public float            delayTime;	
	string                  tweenName;

	public virtual void Start()
	{
        // The tween is named after the path, so each gull's movement can be told apart.
        tweenName               = movePathName + "iTween";
        StartMove();
	}

	public virtual void Update()
	{
		
	}

	//움직임 시작 메시지..
	public virtual void StartMove()
	{
		animationWalk.SetActive     ( true );       

		//itween에서 facetopath에 대해서는 지원하지 않으며, orienttopath에 대해서만 지원을 함.
		//facepath(오브젝트가 방향을 틀며 이동하나, 단순 이동만 한다.)
		//orientpath(오브젝트가 이동 방향을 계속 읽으면서 그 방향으로 이동함.	
		iTween.MoveTo(gameObject,  iTween.Hash("name", tweenName, "path", iTweenPath.GetPath(movePathName.ToString()), 
			"time",  moveTime, "delay", delayTime, "easeType", iTween.EaseType.linear, "orienttopath", true, "looktime", 0.1f,
            "islocal", true, "lookahead", 0.001f, "oncomplete", "MoveEnd", "oncompletetarget", gameObject));
	}


	//움직임이 끝났을 때 할것은 대기 비행 애니메이션 활성화
	public virtual void MoveEnd()
	{
		animationStop.SetActive ( true );
	}

	public virtual void Main()
	{
	}
}
