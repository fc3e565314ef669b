/*
 * Runs a character across a fixed row of lanes. LeftMove and RightMove step a lane index within
 * MovePosition's bounds, play a jump animation and tween UniconObj to that lane's transform.
 * isMove blocks further moves until the MoveComplete coroutine ends. Trigger contacts with tagged
 * objects hide the object, spawn its matching effect, and either raise the speed level (names
 * containing "rainbow") or reset it. SpeedUp only stages the new speed in NextSpeed, and Update
 * applies it to the Animator while no move is running.
 */
using UnityEngine;
using System.Collections;

public class EP213_C3_RunManager : MonoBehaviour {

	public GameObject UniconObj;
	public GameObject ActionObj;
	public GameObject Eff_Run;
	public GameObject CameraManager;
	public GameObject[] MovePosition;
	public string o___________o2 = "------------------------";
	/// <summary>
	/// Start copies this into IndexCheckPosition, so it sets the lane the runner is taken to be in
	/// before the first move.
	/// </summary>
	public int IndexStartPosition = 1;
	public int IndexCheckPosition;
	
	public bool isMove;
	public float MoveTime = 0.5f;
	public float MoveDelayTime = 0.1f;
	public string MoveEaseType = "easeInQuad";
	
	public float RunActionType = 4;
	public float CurrentSpeed = 1f;
	public float NextSpeed = 1f;
	public float ChangeSpeedValue = 0.2f;
	public int CurrentSpeedIndex;
	public int MaxSpeedIndex = 3;

	public string o___________o3 = "------------------------";
	public GameObject JumpPosition;
	public float JumpTime = 0.5f;
	public float JumpActionType = 8;
	
	public string o___________o4 = "------------------------";
	public GameObject CallBackObj;
	public string ColloderTag = "CollisionBox";
	public string CallBackMessage = "CheckItem";
	
	public GameObject[] ItemObjs;
	public GameObject[] Eff_Item;
	public GameObject SE_Horse;
	public GameObject SE_Jump;
	public float DefaultPitch = 1.3f;
	public float PitchGap = 0.1f;
	public GameObject CS_Left;
	public GameObject CS_Right;
	
	void Start()
	{
		IndexCheckPosition = IndexStartPosition;
	}
	
	public void RunAction()
	{
		SE_Horse.audio.Play();
		ActionObj.GetComponent<Animator>().speed = 1;
		ActionObj.GetComponent<Animator>().SetFloat("LoopActionType",RunActionType);
		ActionObj.GetComponent<Animator>().SetBool("LoopAction",true);
	}
	
	public void StopRunAction()
	{
		Debug.Log("StopRunAction");
		SE_Horse.audio.Stop();
		ActionObj.GetComponent<Animator>().speed = 1;
		ActionObj.GetComponent<Animator>().SetBool("LoopAction",false);
	}
	
	void JumpUpAction()
	{
		SE_Horse.audio.Stop();
		SE_Jump.audio.Play();
		ActionObj.GetComponent<Animator>().speed = 1;
		ActionObj.GetComponent<Animator>().SetFloat("ActionType",JumpActionType);
		// A layer of -1 with time 0 restarts the Action state from its first frame, so a repeated
		// jump replays from the beginning.
		ActionObj.GetComponent<Animator>().Play("Action",-1 , 0f);
		StartCoroutine("MoveComplete");
	}
	
	/// <summary>
	/// Waits at most JumpTime seconds, checking once per frame. After half of JumpTime it leaves
	/// early as soon as the base layer is no longer in Action. With JumpTime 0.5, that check starts
	/// after 0.25 s.
	/// </summary>
	IEnumerator MoveComplete() 
	{	
		float CheckTime = 0;
		while(CheckTime < JumpTime)
		{
			yield return null;
			CheckTime += Time.deltaTime;
			if(CheckTime > JumpTime * 0.5f)
			{
				if(ActionObj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Action"))
				{
				
				}
				else	
				{
					break;	
				}
			}
		}
		// The hoof sound stopped by JumpUpAction resumes only if the looping run is still on, so a
		// StopRunAction during the jump stays silent.
		if(ActionObj.GetComponent<Animator>().GetBool("LoopAction"))
		{
			SE_Horse.audio.Play();
		}
		// JumpUpAction forced the Animator speed to 1. This restores the run speed, which may have
		// been updated by Update while isMove was still set.
		ActionObj.GetComponent<Animator>().speed = CurrentSpeed;
		isMove = false;
	}
	
	public void LeftMove()
	{
		if(!isMove)
		{
			isMove = true;
			CS_Left.SetActive(true);
			JumpUpAction();
			IndexCheckPosition--;
			// Clamping at 0 means a left move from the leftmost lane still jumps in place and
			// re-sends the camera message.
			if(IndexCheckPosition < 0)
			{
				IndexCheckPosition = 0;	
			}
			if(CameraManager!=null)
			{
				CameraManager.SendMessage("CameraMove",IndexCheckPosition.ToString(),SendMessageOptions.DontRequireReceiver);
			}
			
			// The target is the lane Transform itself. MoveDelayTime holds the tween back so the
			// jump animation can start first.
			iTween.MoveTo(UniconObj, iTween.Hash("position",MovePosition[IndexCheckPosition].transform, "time", MoveTime, "delay",MoveDelayTime,"easetype",MoveEaseType ));
			
	
		}
	}
	
		
	public void RightMove()
	{
		if(!isMove)
		{
			isMove = true;
			CS_Right.SetActive(true);
			JumpUpAction();
			
			IndexCheckPosition++;
			// Clamps to the last lane. With three positions, the index never goes above 2.
			if(IndexCheckPosition >= MovePosition.Length)
			{
				IndexCheckPosition = MovePosition.Length-1;	
			}
			
			if(CameraManager!=null)
			{
				CameraManager.SendMessage("CameraMove",IndexCheckPosition.ToString(),SendMessageOptions.DontRequireReceiver);
			}
			iTween.MoveTo(UniconObj, iTween.Hash("position",MovePosition[IndexCheckPosition].transform, "time", MoveTime, "delay",MoveDelayTime,"easetype",MoveEaseType ));
		}
	}
	
	void Update()
	{
		if(!isMove)
		{
			// A speed staged during a jump waits here until MoveComplete clears isMove.
			if(CurrentSpeed != NextSpeed)
			{
				ActionObj.GetComponent<Animator>().speed = NextSpeed;
				CurrentSpeed = NextSpeed;
				
			}
		}
			
	}
	
	public void SpeedUp(string strIndex)
	{
		// Pitch and animation speed grow linearly with the level. With the defaults, level 2 gives
		// pitch 1.3+0.1*2=1.5 and NextSpeed 1+0.2*2=1.4. strIndex must be an integer string, or
		// int.Parse throws.
		SE_Horse.audio.pitch = DefaultPitch + PitchGap*float.Parse(strIndex);
		NextSpeed =  1f + ChangeSpeedValue*float.Parse(strIndex);
		// With MaxSpeedIndex 3 and OnTriggerEnter capping the level at 3, only the top level
		// switches the run effect on.
		if(int.Parse(strIndex) >=MaxSpeedIndex)
		{
			if(Eff_Run !=null)
			{
				Eff_Run.SetActive(true);	
			}
		}
	}
	
	public void SpeedDown()
	{
		SE_Horse.audio.pitch = DefaultPitch;
		CurrentSpeedIndex = 0;
		// Unlike SpeedUp, this applies at once, even in the middle of a jump.
		ActionObj.GetComponent<Animator>().speed = 1;
		// CurrentSpeed and NextSpeed are both set directly, so Update keeps the reset speed.
		CurrentSpeed = ActionObj.GetComponent<Animator>().speed;
		NextSpeed = CurrentSpeed;
		
		if(Eff_Run !=null)
		{
			Eff_Run.SetActive(false);	
		}
	}
	void OnTriggerEnter(Collider other) 
	{
		// Contains matches any tag that includes ColloderTag as a substring.
		if(other.gameObject.tag.Contains(ColloderTag))
		{
		
			other.gameObject.SetActive(false);
			// ItemObjs and Eff_Item are parallel arrays. The first ItemObjs name found inside the
			// touched object's name picks the effect at the same index. The clone is placed at the
			// template's own position and rotation, not at the pickup.
			for(int i=0; i<ItemObjs.Length; i++)
			{
				if(other.gameObject.name.Contains(ItemObjs[i].name))
				{
					GameObject Item = Instantiate(Eff_Item[i], Eff_Item[i].transform.position, Eff_Item[i].transform.rotation) as GameObject;
					Item.SetActive(true);
					other.gameObject.SetActive(false);
					break;
				}
			}
			// Any tagged contact without "rainbow" in its name drops the speed back, including the
			// item pickups matched above.
			if(other.gameObject.name.Contains("rainbow"))
			{
				CurrentSpeedIndex++;
				// This cap of 3 is fixed here and does not read MaxSpeedIndex.
				if(CurrentSpeedIndex >= 3)
				{
					CurrentSpeedIndex = 3;	
				}
				SpeedUp(CurrentSpeedIndex.ToString());
			}
			else
			{	
				SpeedDown();	
			}
			if(CallBackObj !=null)
			{
				// The receiver gets the touched object, which is already deactivated by this
				// point.
				CallBackObj.SendMessage(CallBackMessage,other.gameObject,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
