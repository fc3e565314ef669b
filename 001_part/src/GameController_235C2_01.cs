/*
 * Spawns jumping fish and gimmick objects at random intervals once PlayJump is called. FixedUpdate
 * waits until intervalTime and then makes either a random gimmick (3 in 10) or a random fish,
 * whose Animator is switched into its action state. It then schedules the next spawn. End stops
 * spawning and shows the completion dialog. HitEffect tweens a given object to a point 2.5 units
 * below the main camera, and ActionObject passes a release on to the waiting message.
 */
using UnityEngine;  
using System;

[System.Serializable]
public class GameController_235C2_01 : MonoBehaviour
{
    public Touch_Controller     touchController;
	public WaitingMessage		waitingMessageObject;

    public GameObject[]         fish;
    public GameObject[]         gimmick;
    public GameObject           hitEffect;
    public Camera               MainCamera;
    public Camera               UICamera;
    public GameObject[]         uiFishIcon;

    public GameObject[]         dialogCount;
    public GameObject           dialogComplete;

    public float                baseInterval;
    public float                randomInterval;

    public GameObject           effectOctopus;
    public GameObject           soundOctopus;
    public GameObject           soundShark;
    public GameObject           soundStarfish;

    int                         _completeCount          = 13;

    int                         successCount;
    bool                        playJumpFish;
    float                       intervalTime;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        // Spawning stays off until PlayJump sets this flag and the first interval.
        if (playJumpFish == false)                    return;
        if (intervalTime > Time.time)       return;

        // The integer Random.Range(0, 10) gives 0 to 9, so the values 0, 1 and 2 (3 in 10) choose
        // a gimmick.
        if (UnityEngine.Random.Range(0, 10) <= 2)               GimmickJump();
        else                                                    FishJump();

        CreateIntervalTime();
    }

    public virtual void CreateIntervalTime()
    {
        // For example, baseInterval 2 and randomInterval 0.5 schedule the next spawn 1.5 to 2.5
        // seconds from now. If randomInterval is larger than baseInterval the offset can be
        // negative, and the next FixedUpdate spawns at once.
        intervalTime            = Time.time + (baseInterval + UnityEngine.Random.Range(randomInterval * -1, randomInterval));
    }

    public virtual void NULLHitObject()
    {
    }

    public virtual void DragObject(Transform t)
    {
    }

    public virtual void ActionObject(Transform t)
    {
		waitingMessageObject.WaitingStart();
    }

    public virtual void PlayEffectOctopus()
    {
        effectOctopus.SetActive             (true);
    }

    public virtual void PlayJump()
    {
        playJumpFish        = true;
        CreateIntervalTime();
    }

    public virtual void FishJump()
    {
        int                 i               = UnityEngine.Random.Range(0, fish.Length);

        // The copy takes on the template's active state, so it is switched on explicitly below.
        GameObject          go              = (GameObject)Instantiate(fish[i], fish[i].transform.position, fish[i].transform.localRotation);
        go.SetActive                        (true);

        // The fish template must carry an Animator; these flags put it into its action state with
        // ActionType 1.
        Animator            animator        = (Animator)go.gameObject.GetComponent(typeof(Animator));        
		animator.SetBool    ("NextLoopAction",  false);		
        animator.SetBool    ("LoopAction",      false);        
        animator.SetBool    ("Action",          true);
        animator.SetFloat   ("ActionType",      1f);
    }

    public virtual void GimmickJump()
    {
        int                 i                   = UnityEngine.Random.Range(0, gimmick.Length);
        GameObject          go                  = (GameObject)Instantiate(gimmick[i], gimmick[i].transform.position, gimmick[i].transform.localRotation);
        go.SetActive                            (true);
    }


    public virtual void HitEffect(Transform t)
    {
        Vector3     destinationPosition             = MainCamera.gameObject.transform.position;
        destinationPosition.y                       -= 2.5f;
        // The target is fixed when the call is made, so later camera movement does not change it.
        iTween.MoveTo(t.transform.gameObject, iTween.Hash("position", destinationPosition, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad));
    }


    public virtual void End()
    {
        playJumpFish                            = false;
        dialogComplete.SetActive                (true);
    }

    public virtual void Main()
    {
    }
}
