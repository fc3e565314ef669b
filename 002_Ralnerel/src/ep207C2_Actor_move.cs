using UnityEngine;

public class ep207C2_Actor_move : MonoBehaviour {

	public GameObject[] moveTarget;
	public ActorBase[] actor;
	public int changeRotationY;
	public float changePosition;
	public string moveAxis;
	public int[] loopActionIndex;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// For targets already facing changeRotationY, the rotation is skipped and the move starts at
	/// once.
	/// </summary>
	void ActionStart()
	{
		for(int i=0;i<moveTarget.Length;i++)
		{
			// Compares whole degrees from eulerAngles, which lie in 0 to 360, so -90 never matches
			// 270.
			if(changeRotationY == (int)moveTarget[i].transform.eulerAngles.y)
			{
				OnCompleteRotation();
			}
			else
			{
				// Each target's tween calls OnCompleteRotation, and it moves all targets, so with
				// several rotating targets the moves start more than once.
				iTween.RotateTo(moveTarget[i],iTween.Hash("y",changeRotationY,
															"time",1f,
															"oncomplete","OnCompleteRotation",
															"oncompletetarget",this.gameObject));
			}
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
