/*
 * Plays a jump animation on JumpObj's Animator and turns this object toward a target around the Y
 * axis. JumpAction sets the Animator speed and a blend parameter, then restarts the action state.
 * A coroutine waits until the Animator leaves "Idle", then resets the speed to 1 after JumpTime
 * seconds. Look mode is started by LookAction and ends through StopLookAction or when
 * LookActionTime runs out; while it is on, Update restarts a rotation tween toward
 * LookTargetObject every frame.
 */
using UnityEngine;
using System.Collections;

public class EP233_C2_Jump : MonoBehaviour
{
	public GameObject JumpObj;
	public string strPlayAction = "Action";
	public string strPlayActionType = "ActionType";
	public float JumpActionType = 1;
	public float ActionSpeed = 1.0f;
	public float JumpTime = 1.0f;
	private bool isAction = false;

	public GameObject LookTargetObject;
	public bool isLook = false;
	public float LookActionTime = 1.0f;
	private float CheckLookActionTime = 0.0f;
	
	public GameObject SE_Jump;
	public bool isLoop = false;

	void Start()
	{
	}

	public void JumpAction()
	{
		isAction = true;
		if( SE_Jump != null ) SE_Jump.SetActive(true);
		JumpObj.GetComponent<Animator>().speed = ActionSpeed;
		JumpObj.GetComponent<Animator>().SetFloat(strPlayActionType, JumpActionType);
		// Layer -1 with normalized time 0 restarts the state from its first frame, even if it is
		// already playing.
		JumpObj.GetComponent<Animator>().Play(strPlayAction,-1,0);
		StartCoroutine( "JumpCheckCoroutine" );
	}

	IEnumerator JumpCheckCoroutine()
	{
		while( true )
		{
			yield return null;
			// Checks once per frame, starting on the frame after the jump begins, until layer 0 is
			// no longer in a state named "Idle".
			if( !JumpObj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName( "Idle" ) )
			{
				isAction = false;
				break;
			}
		}
		// ActionSpeed stays in effect until this delay ends, then the Animator returns to normal
		// speed.
		yield return new WaitForSeconds( JumpTime );
		JumpObj.GetComponent<Animator>().speed = 1;
	}

	public void StopJumpAction()
	{
		isAction = false;
		JumpObj.GetComponent<Animator>().speed = 1;
		// The string form of StopCoroutine matches the string form used to start it in JumpAction.
		StopCoroutine( "JumpCheckCoroutine" );
	}

	public void LookAction( GameObject LookObj )
	{
		LookTargetObject = LookObj;
		LookAction();
	}

	public void LookAction()
	{
		isLook = true;
	}

	public void StopLookAction()
	{
		isLook = false;
	}

	void Update()
	{
		if( isLook )
		{
			// A negative LookActionTime keeps look mode on until StopLookAction. Otherwise the
			// timer ends it; with 1.0 that happens after about one second of frames.
			if( LookActionTime >= 0 )
			{
				CheckLookActionTime += Time.deltaTime;
				if( CheckLookActionTime >= LookActionTime )
				{
					CheckLookActionTime = 0.0f;
					isLook = false;
				}
			}
			// Runs on every frame of look mode, including the frame that ends it, and each call
			// starts a new half-second RotateTo.
			LookCamera();
		}
	}

	public void LookCamera()
	{
		Vector3 ownPos  = gameObject.transform.position;
		Vector3 position = LookTargetObject.transform.position;

         float dz = position.z - ownPos.z;
         float dx = position.x - ownPos.x;
         // Atan2(dx, dz) gives the heading from +Z toward +X, from -180 to 180 degrees; a target
         // at dx=-1, dz=0 gives -90.
         float rotationY = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg;
         int count = 100;
         // Negative headings are raised by 360, so -90 becomes 270. The counter limits the loop to
         // 100 passes.
         while( (rotationY<0 || rotationY>360) && count>0 )
         {
             count--;
             if( rotationY < 0 )
             {
                 rotationY += 360;
             }
             else if( rotationY > 360 )
             {
                 rotationY -= 360;
             }
             else
                break;
         }
		
		iTween.RotateTo( gameObject,new Vector3(0, rotationY, 0),0.5f );
	}
}
