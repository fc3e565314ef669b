/*
 * Plays an automatic counting sequence: the nine aliens settle into one loop animation, two side
 * objects slide to their cube positions, and TimeCheck then moves nine stars one by one while
 * showing and voicing each count. Each call of StarMoveActionNumberSound finishes the star moved
 * on the previous call and starts the next one, and the clear effect appears at the end. The
 * sequence runs once, because starDelayBool is only set in Start.
 */
using UnityEngine;
using System.Collections;

public class ep135_C2_Game02CountActionController : MonoBehaviour {
    /// <summary>
    /// alienActor, alienAnimator, countNumberObj, soundNumber, starObj and srarObjMovePos are read
    /// at indices 0 to 8 and need nine entries.
    /// </summary>
    public GameObject[] alienActor;
    public GameObject[] countNumberObj;
    public GameObject[] starObj;
    public GameObject[] srarObjMovePos;
    public GameObject[] soundNumber;
    public Animator[] alienAnimator;
    public Transform[] alienMovePos;
    public Transform LeftCubePos;
    public Transform RightCubePos;
    public GameObject LeftGameObj;
    public GameObject RightGameObj;    
    public GameObject clearAction;
    public GameObject thankYou;   
    public GameObject uiTouch001;
    public GameObject  mapStarNew;    //별    

    bool starDelayBool = false;   
     
    Vector3 originalLeftPos;
    Vector3 originalRightPos;
    
	// Use this for initialization
	void Start () {        
        AnimationAlienCatchIdle();       
        AlienMoving();
        // MoveTo only sets up the tween, which moves the objects in later frames, so these are the
        // pre-slide positions that EndMovingAction returns to.
        originalLeftPos = LeftGameObj.transform.position;
        originalRightPos = RightGameObj.transform.position;
        starDelayBool = true;
         StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void AlienMoving()
    {
        for (int i = 0; i < 9; ++i)
        {
            iTween.Stop(alienActor[i]);
        }
        // The Transforms themselves are passed as targets, and iTween moves to their positions.
        iTween.MoveTo(LeftGameObj, iTween.Hash("position", LeftCubePos, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(RightGameObj, iTween.Hash("position", RightCubePos, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }

    private void AnimationAlienCatchIdle()
    {      
        for (int i = 0; i < 9; ++i)
        {            
            alienAnimator[i].SetBool("NextLoopAction", true);
            alienAnimator[i].SetBool("LoopAction", true);
            alienAnimator[i].SetBool("Action", false);
            alienAnimator[i].SetFloat("LoopActionType", 7);           
        }
    }

    private void AnimationRadomAlien()
    {
        
        for (int i = 0; i < 9; ++i)
        {
            // Each alien draws its own LoopActionType, one of the three values in rans: 2, 3 or 6.
            int ran = Random.Range(0, 3);
            int[] rans = { 2, 3, 6 };
            alienAnimator[i].SetBool("NextLoopAction", true);
            alienAnimator[i].SetBool("LoopAction", true);
            alienAnimator[i].SetBool("Action", false);
            alienAnimator[i].SetFloat("LoopActionType", rans[ran]);            
        }
    }

    private void EndMovingAction()
    {
        Debug.Log("EndMovingAction EndMovingAction");
        iTween.MoveTo(LeftGameObj, iTween.Hash("position", originalLeftPos, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(RightGameObj, iTween.Hash("position", originalRightPos, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// numberIndex runs 0 to 9. A non-zero index shows count numberIndex with its sound and parents
    /// star numberIndex - 1 to LeftGameObj so it moves with it; an index below 9 starts star
    /// numberIndex on a 1.0 s move. Index 1 reveals the first count, parents starObj[0] and starts
    /// starObj[1]; index 0 only starts the first star, and 9 only finishes the last.
    /// </summary>
    private void StarMoveActionNumberSound( int numberIndex )
    {
        if (numberIndex != 0)
        {
            countNumberObj[numberIndex - 1].SetActive(true);
            soundNumber[numberIndex - 1].SetActive(true);            
            starObj[numberIndex - 1].transform.parent = LeftGameObj.transform;     
            uiTouch001.SetActive(true);
        }
        if (numberIndex != 9)
        {
            iTween.MoveTo(starObj[numberIndex], iTween.Hash("position", srarObjMovePos[numberIndex].transform.position, "time", 1.0f, "easetype", iTween.EaseType.linear));
        }
    }

    private void EndActionFX()
    {
        clearAction.SetActive(true);
    }

    private IEnumerator TimeCheck()
    {
        while (true)
        {
            if (starDelayBool)
            {
                starDelayBool = false;
                // After a 4 s pause the steps are 1.3 s apart, longer than each 1.0 s move, so
                // every star has arrived before it is counted; clearAction appears about 4 + 9 ×
                // 1.3 + 1 = 16.7 s after Start.
                yield return new WaitForSeconds(4.0f);                

                StarMoveActionNumberSound(0);
                // Toggling mapStarNew off and on replays its OnEnable at each step.
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                yield return new WaitForSeconds(1.3f);               
                
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(1);
                yield return new WaitForSeconds(1.3f);
               
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(2);
                yield return new WaitForSeconds(1.3f);
              
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(3);
                yield return new WaitForSeconds(1.3f);
               
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(4);
                yield return new WaitForSeconds(1.3f);
               
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(5);
                yield return new WaitForSeconds(1.3f);
              
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(6);
                yield return new WaitForSeconds(1.3f);
               
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(7);
                yield return new WaitForSeconds(1.3f);
               
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(8);
                yield return new WaitForSeconds(1.3f);
               
                mapStarNew.SetActive(false);
                mapStarNew.SetActive(true);
                StarMoveActionNumberSound(9);
                yield return new WaitForSeconds(1.0f);
              
                clearAction.SetActive(true);
                yield return new WaitForSeconds(0.5f);
            }
            yield return null;
        }
    }
}
