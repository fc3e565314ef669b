/*
 * Moves a fish up from its hole, waits, opens its mouth for a random time and sinks it again,
 * while state tells the controller whether a click is a catch. ActionStart tweens it up and
 * MoveComplete schedules MouseOpen, which schedules ActionStop. ActionStop tweens it down, and
 * ResetState asks fishCreator to remove it. Catch cancels the pending stop, so the fish stays
 * until a ResetState arrives, such as from the fishing rod's RemoveObj.
 */
using UnityEngine;

public class e208w102_Fish : MonoBehaviour {

	public static int	STATE_NONE		= -1;
	public static int	STATE_MOVE_UP	= 1;
	public static int	STATE_MOUSE_OPEN= 2;
	/// <summary>
	/// Never assigned, so it stays 0, which differs from the other state values.
	/// </summary>
	public static int	STATE_MOVE_DOWN;
	public static int	STATE_CATCH		= 3;
	
	public float		moveDistance;

	public int			state;

	public float		minStayTime;
	public float		maxStayTime = 2.0f;

	public float		minMouseOpenTime = 1.0f;
	public float		maxMouseOpenTime = 3.0f;

	public GameObject	successEffect;
	public GameObject	failEffect;

    private int         holeIndex;
    private int         colorIndex;

    public GameObject   fishCreator;

    private ActorChar   fish;

	// Use this for initialization
	void Start () {
	
		fish = gameObject.transform.GetChild(0).GetComponent<ActorChar>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ActionStart()
	{		
		state = STATE_MOVE_UP;
		
		iTween.MoveBy(gameObject, iTween.Hash("y", moveDistance, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));

	}

	void MoveComplete()
	{		
		Invoke("MouseOpen", Random.Range(minStayTime, maxStayTime));		
	}

	void MouseOpen()
	{		
		state = STATE_MOUSE_OPEN;
		fish.LoopAction(1, false);

		Invoke("ActionStop", Random.Range(minMouseOpenTime, maxMouseOpenTime));
	}

	void ActionStop()
	{		
		// A caught fish ignores stop requests, including the ones CreateStop sends.
		if(state == STATE_CATCH)	return;
				
		// The fail effect shows only when the fish is stopped while still rising and spawning is
		// still running.
		if(!fishCreator.GetComponent<e208w102_FishCreator>().isCreateStop() && state == STATE_MOVE_UP)
		{			
			failEffect.SetActive(true);
		}

		// Both pending invokes are cancelled so that an early stop is not followed by a late
		// MouseOpen or a second stop.
		CancelInvoke("ActionStop");
		CancelInvoke("MouseOpen");

		state = STATE_MOVE_DOWN;
		fish.LoopAction(0, false);

        iTween.MoveBy(gameObject, iTween.Hash("y", -moveDistance, "oncomplete", "ResetState", "oncompletetarget", gameObject));
	}

	void ResetState()
	{
		state = STATE_NONE;
        
        fishCreator.SendMessage("RemoveFish", gameObject, SendMessageOptions.DontRequireReceiver);
    }

	void Catch()
	{
		state = STATE_CATCH;

		successEffect.SetActive(true);

		CancelInvoke("ActionStop");
	}

    void SetHoleIndex(int index)
    {
        holeIndex = index;
    }

    public int GetHoleIndex()
    {
        return holeIndex;
    }

    void SetColorIndex(int index)
    {
        colorIndex = index;
    }

    public int GetColorIndex()
    {
        return colorIndex;
    }
}
