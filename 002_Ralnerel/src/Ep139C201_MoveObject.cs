using UnityEngine;

public class Ep139C201_MoveObject : MonoBehaviour {

	/// <summary>
	/// Which array selectedIndex indexes depends on bTargetIndexMode, so that array must be long
	/// enough.
	/// </summary>
	public GameObject[] targets;
	public Transform[] moveTransform;

	public float delayTime = 0f;				//	동작 시작후 이동하기까지의 지연 시간.
	public float movingTime = 1f;
	public iTween.EaseType easetype;
	
	public bool bTargetIndexMode = true;		//	오브젝트의 인덱스 번호에 맞춰서 이동을 실행한다.
												//	true 일 경우, 선택된 번호의 오브젝트가 이동한다.
												//	false 일 경우, 선택된 번호의 이동위치로 지정된 오브젝트가 이동한다.

	int selectedIndex;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void SetIndex( int index )
	{
		selectedIndex = index;
	}

	void ActionStart()
	{
		Invoke( "ActionPlay", delayTime );
	}

	void ActionPlay()
	{
		if( bTargetIndexMode )
		{
			// Rotation finishes in half the move time; with movingTime 1 it ends after 0.5
			// seconds.
			iTween.RotateTo(targets[selectedIndex], iTween.Hash( "rotation", moveTransform[0].eulerAngles, "time", movingTime/2f, "easetype", easetype ));
			iTween.MoveTo(targets[selectedIndex], iTween.Hash( "position", moveTransform[0].position, "time", movingTime, "easetype", easetype ));
		}
		else
		{
			iTween.RotateTo(targets[0], iTween.Hash( "rotation", moveTransform[selectedIndex].eulerAngles, "time", movingTime/2f, "easetype", easetype ));
			iTween.MoveTo(targets[0], iTween.Hash( "position", moveTransform[selectedIndex].position, "time", movingTime, "easetype", easetype ));
		}
	}
}
