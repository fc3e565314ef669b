/*
 * Moves this object back and forth between two path points while actionBool is set, turning to
 * face each point before tweening to it. ActionMove starts the TimeCheck loop, and ActionStop
 * halts the current tween and blocks further moves.
 */
using UnityEngine;
using System.Collections;

public class ep135_C2_StarCandyMove : MonoBehaviour {
    public GameObject[] starCandyPos;
    public GameObject spacePirateRocket;
    public GameObject followCandy;
    bool stopBool = false;
    bool actionBool = false;
    int moveCount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnDisable()
    {
    }

    private void ActionStop()
    {
        actionBool = false;
        stopBool = true;
        iTween.Stop(this.gameObject);
    }

    private void ActionMove()
    {
        actionBool = true;
        stopBool = false;       
        // Restarting TimeCheck by name keeps a single loop; moveCount is not reset, so the shorter
        // first leg happens only once per component.
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    private void StarMove(int PahtIndex)
    {
        // Set by ActionStop, so a move reached after a loop's pending wait does nothing.
        if (stopBool == true)
        {
            return;
        }              
        if (actionBool == true)
        {                       
            this.gameObject.transform.LookAt(starCandyPos[PahtIndex].transform.position);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", starCandyPos[PahtIndex].transform.position, "time", 0.98f, "easetype", iTween.EaseType.linear));
        }
    }

    private void StarMove2(int PahtIndex)
    {
        if (stopBool == true)
        {
            return;
        }
        
        if (actionBool == true)
        {
            this.gameObject.transform.LookAt(starCandyPos[PahtIndex].transform.position);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", starCandyPos[PahtIndex].transform.position, "time", 0.58f, "easetype", iTween.EaseType.linear));
        }
    }

    private IEnumerator TimeCheck()
    {
        while (true)
        {

            if (actionBool)
            {
              // First pass: a 0.58 s leg to point 0 with a 0.6 s wait; later passes use a 0.98 s
              // leg and a 1.0 s wait. Each pass then makes the leg to point 1, and each wait
              // outlasts its tween, so one leg ends before the next begins.
              if(moveCount == 0)
              {                
                  StarMove2(0);                 
                  moveCount++;
                  yield return new WaitForSeconds(0.6f);
              }
              else
              {
                 StarMove(0);
                 yield return new WaitForSeconds(1.0f);
              }

              StarMove(1);
              yield return new WaitForSeconds(1.0f);
            }
            yield return null;
        }
    }
}
