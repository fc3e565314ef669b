/*
 * Steps the target between five positions spaced moveIntervalX apart along its right axis,
 * starting from the middle one.
 */
using UnityEngine;

public class e208w201_ActorMoveController : MonoBehaviour 
{
	public GameObject target;

	public float moveIntervalX;

	private int curIndex = 2;

	private Vector3 []movePositions;

	// Use this for initialization
	void Start () 
	{
		movePositions = new Vector3[5];

		for(int i=0;i<movePositions.Length;++i)
		{
			// i = 0 is two steps to the right and i = 4 two to the left, so Move(1) goes leftward,
			// clamped at either end.
			movePositions[i] = target.transform.position + target.transform.right * (2-i) * moveIntervalX;
		}
	}
	
	void Move(int direction)
	{
		if(direction != -1 && direction != 1) return;

		curIndex += direction;

		if(curIndex < 0) curIndex = 0;
		else if(curIndex >= movePositions.Length) curIndex = movePositions.Length-1;
        
        iTween.MoveTo(target, iTween.Hash("position", movePositions[curIndex], "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
	}
}
