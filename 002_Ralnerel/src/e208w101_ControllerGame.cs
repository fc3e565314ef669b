/*
 * Bridges a ring manager and the action item player: it starts the game on Start, switches ring
 * touches on or off together with the idle timer, and turns SetSuccess, SetFail and SetGameEnd
 * messages into the matching action steps.
 */
using UnityEngine;

public class e208w101_ControllerGame : MonoBehaviour {

    public GameObject               actionItemPlayer;
    public GameObject               ringManager;

	void Start () {
        actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void Update () {
	
	}

    void ActionStart()
    {
        // Touch and timer switch together, so idle prompts run only while touches are accepted.
        ringManager.SendMessage("TouchActive", SendMessageOptions.DontRequireReceiver);
        actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
    }

    void ActionStop()
    {
        ringManager.SendMessage("TouchDeactive", SendMessageOptions.DontRequireReceiver);
        actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
    }
    
    void SetSuccess()
    {
        actionItemPlayer.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
    }

    void SetFail()
    {
        actionItemPlayer.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);
    }

    void SetGameEnd()
    {
        actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
    }
}
