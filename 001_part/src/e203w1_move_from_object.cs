/*
 * Plays a delayed iTween move-from animation on a group of objects when triggered by message.
 * ActionStart, StartSuccessAction or StartFailAction set a flag and restart the TimeCheck
 * coroutine, which waits delayTime and then calls ActionPlay once.
 */
using System.Collections;

[System.Serializable]
public class e203w1_move_from_object : UnityEngine.MonoBehaviour {
	
	

	public UnityEngine.GameObject[] obj_Move;
	public UnityEngine.Transform target_Transform;
	/// <summary>
	/// Chooses which of StartSuccessAction and StartFailAction arms the animation; the other only
	/// restarts the coroutine.
	/// </summary>
	public bool bSuccessAction = true;
	public float delayTime;
	public float movingTime = 1.5f;
	
	private bool bActionStart;
	
	public e203w1_move_from_object()
	{
	}

	public virtual void Start()
	{
		bActionStart = false;
	}

	public virtual void ResetData()
	{
		bActionStart = false;
	}
	public virtual void Update()
	{
	}

	public virtual IEnumerator TimeCheck()
	{
		// Polls every frame; the flag is cleared after playing, so one trigger plays the move
		// once.
		while(true)
		{
			if(bActionStart)
			{
				yield return new UnityEngine.WaitForSeconds(delayTime);
				ActionPlay();
				bActionStart = false;
			}
			yield return null;
		}
	}

	public virtual void StartSuccessAction()
	{
		if(bSuccessAction)bActionStart = true;
		// Stopping by name before starting means a trigger during a pending delay restarts the
		// wait rather than queuing a second play.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	public virtual void StartFailAction()
	{
		if(!bSuccessAction)bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void ActionStart()
	{
		bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void ActionPlay()
	{
		UnityEngine.Vector3 targetPos = new UnityEngine.Vector3(0,0,0);
		// Without a target transform the objects move in from the world origin.
		if(target_Transform != null) targetPos = target_Transform.position;
		
		// MoveFrom animates each object from targetPos back to its current position over
		// movingTime seconds.
		for(var i = 0; i < obj_Move.Length;i++)
			iTween.MoveFrom(obj_Move[i], iTween.Hash("position", targetPos, "time", movingTime));
	}

	public virtual void Main()
	{
	}
}
