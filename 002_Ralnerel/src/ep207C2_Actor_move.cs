using UnityEngine;

public class ep207C2_Actor_move : MonoBehaviour {

	public GameObject[] moveTarget;
	public ActorBase[] actor;
	public int changeRotationY;
	public float changePosition;
	public string moveAxis;
	public int[] loopActionIndex;
	private int pendingRotations;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// For targets already facing changeRotationY, the rotation is skipped; the move of all targets
	/// starts once every rotation has ended, or at once if none rotates.
	/// </summary>
	void ActionStart()
	{
		pendingRotations = 0;
		for(int i=0;i<moveTarget.Length;i++)
		{
			// Compares whole degrees from eulerAngles, which lie in 0 to 360, so -90 never matches
			// 270.
			if(changeRotationY == (int)moveTarget[i].transform.eulerAngles.y)
			{
				// Already facing the angle; no rotation needed.
			}
			else
			{
				// Each target's tween calls OnTargetRotated, which starts the moves of all targets
				// only after the last rotation ends.
				pendingRotations++;
				iTween.RotateTo(moveTarget[i],iTween.Hash("y",changeRotationY,
															"time",1f,
															"oncomplete","OnTargetRotated",
															"oncompletetarget",this.gameObject));
			}
		}
		if(pendingRotations == 0)
		{
			OnCompleteRotation();
		}
	
	}
	
	private void OnTargetRotated()
	{
		pendingRotations--;
		if(pendingRotations == 0)
		{
			OnCompleteRotation();
		}
	}
	
	void OnCompleteRotation()
	{
		for(int i=0;i<moveTarget.Length;i++)
		{
			// actor and loopActionIndex must be at least as long as moveTarget.
			actor[i].LoopAction(loopActionIndex[i],false);
			// Any value other than "x" or "y" moves along z.
			if(moveAxis == "x")
			{
			iTween.MoveTo(moveTarget[i],iTween.Hash("x",
													moveTarget[i].transform.position.x + changePosition,
															"time",1f,"easetype", iTween.EaseType.linear,
															"oncomplete","OnCompleteMove",
															"oncompletetarget",this.gameObject));
			}
			else if(moveAxis == "y")
			{
				iTween.MoveTo(moveTarget[i],iTween.Hash("y",
													moveTarget[i].transform.position.y + changePosition,
															"time",1f,"easetype", iTween.EaseType.linear,
															"oncomplete","OnCompleteMove",
															"oncompletetarget",this.gameObject));
			}
			else
			{
				iTween.MoveTo(moveTarget[i],iTween.Hash("z",
													moveTarget[i].transform.position.z + changePosition,
															"time",1f,"easetype", iTween.EaseType.linear,
															"oncomplete","OnCompleteMove",
															"oncompletetarget",this.gameObject));	
			}
		}
		
		
	}
	
	void OnCompleteMove()
	{
		
		for(int i=0;i<moveTarget.Length;i++)
		{
			// Action 0 is played when each move ends.
			actor[i].LoopAction(0,false);
		}
		
		
	}
}
