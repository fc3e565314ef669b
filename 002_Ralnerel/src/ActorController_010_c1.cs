/*
 * Plays two sets of objects as frame-by-frame animations, showing one object of a set at a time
 * and switching every idleGapTime or moveGapTime seconds. Start hides every frame and then begins
 * either the move cycle or the idle cycle. Only one cycle runs at a time, because each start
 * method stops the other. The move cycle counts full passes in moveCount, shows effMove at its
 * last frame on each pass, and returns to idle when the count runs out. The idle cycle hides
 * itself in the same way when idleCount reaches zero, and a negative count loops forever.
 */
using UnityEngine;

public class ActorController_010_c1 : MonoBehaviour {

    public GameObject[] actionIdle;
    public GameObject[] actionMove;
    public GameObject effMove;

    public float idleGapTime = 0.2f;
    /// <summary>
    /// A negative value is never decremented and never equals zero, so the idle cycle repeats
    /// without end.
    /// </summary>
    public int idleCount = -1;

    public float moveGapTime = 0.5f;
    public int moveCount = 1;

    public bool isMoveOnAwake = false;

    private bool isIdle = false;
    private bool isMove = false;

    private float idleTime;
    private float moveTime;

    private int idleIndex = 0;
    private int moveIndex = 0;

	void Start () {
        isIdle = false;
        isMove = false;

        idleIndex = 0;
        moveIndex = 0;

        for(int i=0; i<actionIdle.Length; i++) {
            actionIdle[i].SetActive(false);
        }

        for(int i=0; i<actionMove.Length; i++) {
            actionMove[i].SetActive(false);
        }

        if(isMoveOnAwake) {
            MoveStart();
        }
        else {
            IdleStart();
        }
	}
	
	void Update () {
        if(isIdle) {
            idleTime -= Time.deltaTime;
            // Example with three idle frames and idleCount 1: the ticks show frames 1 and then 2,
            // and the count drops to 0 while frame 2 is shown; the next tick wraps to frame 0,
            // which reaches IdleStop and hides every frame.
            if(idleTime <= 0.0f) {
                actionIdle[idleIndex].SetActive(false);

                if(++idleIndex == actionIdle.Length) {
                    idleIndex = 0;
                }
                
                actionIdle[idleIndex].SetActive(true);
                
                idleTime = idleGapTime;

                if(idleCount > 0 && (idleIndex + 1) == actionIdle.Length) {
                    --idleCount;
                }
                else if(idleCount == 0) {
                    IdleStop();
                }
            }
        }

        if(isMove) {
            moveTime -= Time.deltaTime;
            if(moveTime <= 0.0f) {
                actionMove[moveIndex].SetActive(false);

                if(++moveIndex == actionMove.Length) {
                    moveIndex = 0;
                }
                
                actionMove[moveIndex].SetActive(true);
                
                if(moveIndex == (actionMove.Length-1) && effMove != null) {
                    Object eff = Instantiate(effMove, actionMove[moveIndex].transform.position, Quaternion.identity);
                    ((GameObject)eff).SetActive (true);
                }

                moveTime = moveGapTime;

                if(moveCount > 0 && (moveIndex + 1) == actionMove.Length) {
                    --moveCount;
                }
                else if(moveCount == 0) {
                    // When the passes run out, the idle cycle takes over, and IdleStart also hides
                    // every move frame.
                    IdleStart();
                }
            }
        }
	}

    void IdleStart()
    {
        MoveStop();
        idleIndex = 0;
        idleTime = idleGapTime;
        actionIdle[idleIndex].SetActive(true);
        isIdle = true;
    }

    void MoveStart()
    {
        IdleStop();
        moveIndex = 0;
        moveTime = moveGapTime;
        actionMove[moveIndex].SetActive(true);
        isMove = true;
    }
    
    void IdleStop()
    {
        for(int i=0; i<actionIdle.Length; i++) {
            actionIdle[i].SetActive(false);
        }
        isIdle = false;
    }
    
    void MoveStop()
    {
        for(int i=0; i<actionMove.Length; i++) {
            actionMove[i].SetActive(false);
        }
        isMove = false;
    }
}
