/*
 * Drives a runner character that jumps over fire and water hurdles in a two-part iTween arc and
 * reports each hurdle outcome to CallBackObject via SendMessage. JumpAction tweens up to a jump
 * point, JumpUpComplete either chains a second jump or tweens back to the start position, and
 * JumpComplete clears the jump flags. OnTriggerEnter judges hurdles from isJump and isDoubleJump:
 * fire is cleared only during a double jump, water during any jump. In guide mode, touching a
 * hurdle makes the character jump by itself, and fire chains a double jump. ClearGame stops all
 * hurdle handling.
 */
using UnityEngine;
using System.Collections;

public class EP240_C3_Lion : MonoBehaviour {
	
	public GameObject JumpPosition;
	public GameObject DoubleJumpPosition;
	/// <summary>
	/// Captured in Start, and every descent tweens back here, so the object must be at its resting
	/// spot when Start runs.
	/// </summary>
	private Vector3 vDefaultPosition = Vector3.zero;
	
	public int nIdleLoopActionTypeNumber;
	public int nRunLoopActionTypeNumber = 4;
	public int nJumpActionTypeNumber = 3;
	public int nLoopJumpActionTypeNumber = 5;
	public float fJumpDurationTime = 1f;
	public float fDoubleDurationTime = 1f;
	
	private bool isJump = false;
	private bool isDoubleJump = false;
	
	public GameObject CallBackObject;
	/// <summary>
	/// Holds "Fire" or "water" between a hurdle hit and its report; empty means no hurdle is
	/// pending, which guide mode checks before jumping by itself.
	/// </summary>
	private string strColliderName = string.Empty;
	public string CallBackFunctionName = "ClashHurdle";
	public string CallBackFunctionSuccessName = "SuccessJump";
	
	public string strJumpUpEaseType = "easeOutQuad";
	public string strJumpDownEaseType = "easeOutQuad";
	
	private bool isClear;
	private bool isGuide;
	
	public GameObject[] EffTouchHands;
	public GameObject Eff_Jump;
	public GameObject Eff_DoubleJump;
	public GameObject Eff_Fire;
	public GameObject Eff_Water;

	public GameObject SE_Jump;
	public GameObject SE_DoubleJump;
	public GameObject SE_Landing;

	// Use this for initialization
	void Start () {
		vDefaultPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void StartGuideMode(){
		isGuide = true;
		EffTouchHands[0].SetActive(true);
	}
	public void StopGuideMode(){
		isGuide = false;
		foreach(GameObject eff in EffTouchHands){
			eff.SetActive(false);
		}
	}
	
	public void IdleAction(){
		GetComponent<Animator>().SetBool("LoopAction", false);
	}
	
	public void RunAction(){
		GetComponent<Animator>().SetFloat("LoopActionType", nRunLoopActionTypeNumber);
		GetComponent<Animator>().SetBool("LoopAction", true);
	}
	
	public void JumpAction(){
		// A call while both flags are set does nothing, because the flags are cleared only after
		// landing.
		if(!isJump){
			isJump = true;
			
			SE_Jump.audio.Play();
			GameObject Effect = Instantiate(Eff_Jump, Eff_Jump.transform.position, Eff_Jump.transform.rotation) as GameObject;
			Effect.SetActive(true);
			
			iTween.Stop(gameObject);
			iTween.MoveTo(gameObject, iTween.Hash("position", JumpPosition.transform.position, "time", fJumpDurationTime * 0.5f, "easetype", strJumpUpEaseType, "oncomplete","JumpUpComplete", "oncompletetarget", this.gameObject));
			GetComponent<Animator>().SetFloat("ActionType", nJumpActionTypeNumber);
			GetComponent<Animator>().Play("Base Layer.Action");
		}else if(!isDoubleJump){
			isDoubleJump = true;
			
			SE_DoubleJump.audio.Play();
			GameObject Effect = Instantiate(Eff_DoubleJump, Eff_DoubleJump.transform.position, Eff_DoubleJump.transform.rotation) as GameObject;
			Effect.SetActive(true);
			
			// Stops the unfinished rise so only the double-jump tween moves the object; each half
			// of the arc takes fJumpDurationTime * 0.5, e.g. 0.5 s with the default of 1.
			iTween.Stop(gameObject);
			iTween.MoveTo(gameObject, iTween.Hash("position", DoubleJumpPosition.transform.position, "time", fJumpDurationTime * 0.5f, "easetype", strJumpUpEaseType, "oncomplete","JumpUpComplete", "oncompletetarget", this.gameObject));
			GetComponent<Animator>().SetFloat("LoopActionType", nLoopJumpActionTypeNumber);
			GetComponent<Animator>().Play("Base Layer.LoopAction");
		}
	}
	
	private void JumpUpComplete(){
		// Switches to the run loop at the top of the arc, so the descent plays the run animation.
		RunAction();
		
		// In guide mode a pending fire hit chains the double jump here, at the top of the first
		// rise, and hides the second touch hand.
		if(isGuide && strColliderName == "Fire" && !isDoubleJump){
			strColliderName = string.Empty;
			EffTouchHands[1].SetActive(false);
			JumpAction();
		}else{
			iTween.Stop(gameObject);
			iTween.MoveTo(gameObject, iTween.Hash("position", vDefaultPosition, "time", fJumpDurationTime * 0.5f, "easetype", strJumpDownEaseType, "oncomplete","JumpComplete", "oncompletetarget", this.gameObject));
		}
	}
	
	private void JumpComplete(){
		strColliderName = string.Empty;
		SE_Landing.audio.Play();
		// After a double jump the flags are reset only after another half duration, so taps during
		// that wait cannot start a new jump; in guide mode the report goes out with the name
		// emptied above.
		if(isDoubleJump){
			StartCoroutine("JumpCompleteCoroutine");
			if(isGuide){
				CheckCollider();
			}
		}else{
			// A single jump frees jumping at once, and guide mode shows all touch hands again.
			isJump = false;
			if(isGuide){
				foreach(GameObject eff in EffTouchHands){
					eff.SetActive(true);
				}
			}
		}
	}
	
	IEnumerator JumpCompleteCoroutine(){
		yield return new WaitForSeconds(fJumpDurationTime * 0.5f);
		isJump = false;
		isDoubleJump = false;
	}
	
	private void OnTriggerEnter(Collider other){
		if(!isClear){
			// Matching is case-sensitive: "Fire" for fire, lowercase "water" for water. Outside
			// guide mode a fire hit without a double jump, or a water hit without any jump, is
			// reported as a clash; otherwise SuccessJump reports a clear.
			if(other.gameObject.name.Contains("Fire")){
				if(!isGuide){
					if(!isDoubleJump){
						strColliderName = "Fire";
						GameObject Effect = Instantiate(Eff_Fire, Eff_Fire.transform.position, Eff_Fire.transform.rotation) as GameObject;
						Effect.SetActive(true);
						CheckCollider();
					}else{
						Debug.Log("Success");
						SuccessJump();
					}
				}else{
					// Guide mode reacts only when no hurdle is pending, so the same hurdle cannot
					// start a second jump.
					if(isGuide && strColliderName == string.Empty){
						strColliderName = "Fire";
						EffTouchHands[0].SetActive(false);
						JumpAction();
					}
				}
			}else if(other.gameObject.name.Contains("water")){
				if(!isGuide){
					if(!isJump){
						Debug.Log("water OnTriggerEnter");
						strColliderName = "water";
						GameObject Effect = Instantiate(Eff_Water, Eff_Water.transform.position, Eff_Water.transform.rotation) as GameObject;
						Effect.SetActive(true);
						CheckCollider();
					}else{
						Debug.Log("Success");
						SuccessJump();
					}
				}else{
					if(isGuide && strColliderName == string.Empty){
						strColliderName = "water";
						EffTouchHands[0].SetActive(false);
						JumpAction();
					}
				}
			}
		}
	}
	
	private void CheckCollider(){
		// SendMessage without options requires a receiver, so CallBackObject must have a method
		// with this name; the hurdle name is its one argument.
		CallBackObject.SendMessage(CallBackFunctionName, strColliderName);
		strColliderName = string.Empty;
	}
	
	private void SuccessJump(){
		CallBackObject.SendMessage(CallBackFunctionSuccessName);
	}
	
	public void ClearGame(){
		isClear = true;
	}
}
