/*
 * Plays scripted camera sequences on ActionCamrea with iTween, each run as a coroutine started by
 * name so that a new trigger or the game-clear path can cancel it with StopAllCoroutines. Every
 * sequence waits 2 seconds, snaps to Pos_Origin and plays its own timed series of poses and camera
 * sounds. Partway through, it queues a delayed random reply dialog and effect through
 * rejoinderAction, then tweens back to the origin. The shared isAction flag blocks new triggers
 * from the snap until the camera is home; 5 seconds later the idle dance and a random wait dialog
 * follow through WaitDialogPlay. GameClear ignores the flag and ends on the completion dialog.
 */
using UnityEngine;
using System.Collections;

public class CameraAction_e209W1G2 : MonoBehaviour {
	
	/// <summary>
	/// Every tween here moves and rotates this object; iTween.Stop on it cancels any pose change
	/// still in flight before a new sequence starts.
	/// </summary>
	public GameObject ActionCamrea;
	
	/// <summary>
	/// Rest pose: each sequence begins with a 0.2 second snap here and ends with a 1.5 second
	/// return here. The Pos_ transforms are passed whole to iTween, so each supplies both a target
	/// position and a target rotation.
	/// </summary>
	public Transform Pos_Origin;
	
	public Transform Pos_MoveActionLeft;
	public Transform Pos_MoveActionRight;
	public Transform Pos_MoveActionEnd;
	
	public Transform Pos_ZoomFirst;
	public Transform Pos_ZoomSecond;
	public Transform Pos_ZoomThird;
	public Transform Pos_ZoomForth;
	
	/// <summary>
	/// Each of these arrays is read only at indexes 0 and 1, as a start pose jumped to and an end
	/// pose swept to over 2 seconds, so each needs at least two elements.
	/// </summary>
	public Transform[] Pos_HeadImpactMoveBlue;
	public Transform[] Pos_HeadImpactMoveYellow;
	public Transform[] Pos_HeadImpactMoveRed;
	
	public Transform Pos_HeadImpactBlue;
	public Transform Pos_HeadImpactYellow;
	public Transform Pos_HeadImpactRed;
	
	/// <summary>
	/// Activated 5 seconds after a sequence brings the camera home, unless a new trigger cancels
	/// the coroutine first.
	/// </summary>
	public GameObject Action_DanceIdle;
	
	/// <summary>
	/// One entry, chosen at random, is activated per rejoinderAction call; the array must not be
	/// empty, because Random.Range(0, 0) returns 0 and index 0 would be out of range.
	/// </summary>
	public GameObject[] Dialog_Rejoinder;
	
	/// <summary>
	/// True from the end of a sequence's 2 second lead-in until the camera is back at Pos_Origin,
	/// and every trigger method returns without doing anything while it is set. It is not set
	/// during the lead-in, so a second trigger inside those 2 seconds replaces the first.
	/// </summary>
	bool isAction;
	
	public AudioSource Snd_CameraAction;
	
	/// <summary>
	/// Template cloned at its own position for each reply; the clone is activated explicitly, which
	/// lets the template stay inactive.
	/// </summary>
	public GameObject Eff_Cool;
	
	public GameObject[] Dialog_Wait;
	
	public GameObject Dialog_Complete;
	
	/// <summary>
	/// Hidden by GameClear and shown again by WaitDialogPlay after each sequence.
	/// </summary>
	public GameObject GuideHand;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Runs regardless of isAction: it cancels any running sequence and any pending reply coroutine
	/// before hiding the guide hand, then hands over to GameCompleteAction.
	/// </summary>
	void GameClear() {
		StopAllCoroutines();
		GuideHand.SetActive(false);
		GameCompleteAction();
	}
	
	void rejoinderAction() {
		// Started as its own coroutine so the calling sequence keeps running; as a coroutine of
		// this component, it is also cancelled by the StopAllCoroutines in any later trigger or in
		// GameClear.
		StartCoroutine("Scheduler_rejoinderAction");
	}
	
	IEnumerator Scheduler_rejoinderAction() {
		
		yield return new WaitForSeconds(1.5f);
		
		// Random.Range with int bounds excludes the maximum, so with three dialogs rndIndex is 0,
		// 1 or 2.
		int rndIndex = Random.Range(0, Dialog_Rejoinder.Length );
		
		Dialog_Rejoinder[rndIndex].SetActive(true);
		
		GameObject clone_eff = Instantiate(Eff_Cool) as GameObject;
		clone_eff.transform.position = Eff_Cool.transform.position;
		clone_eff.SetActive(true);
	}
	
	void GameCompleteAction() {
		// Stops the tweens first so that no move from an interrupted sequence is still running
		// when the return starts.
		iTween.Stop(ActionCamrea);
		
		StopAllCoroutines();
		StartCoroutine("Scheduler_complete");
	}
	
	IEnumerator Scheduler_complete() {
		// Returns to the rest pose over 1.5 seconds; the wait below matches the tween time, so the
		// completion dialog appears once the camera has arrived.
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		Dialog_Complete.SetActive(true);
	}
	
	/// <summary>
	/// Ignored while isAction is true; otherwise it cancels any lead-in, sequence or queued reply
	/// and starts the left sweep. The right sweep, the zoom, both head-impact variants and the leg
	/// sequence use the same guard.
	/// </summary>
	void LeftMoveAction() {
		if(!isAction) {
			iTween.Stop(ActionCamrea);
			
			StopAllCoroutines();
			StartCoroutine("Scheduler_leftMoveAction");
		}
	}
	
	/// <summary>
	/// Timeline from the call: lead-in until 2.0 s, snap to origin by 2.2 s, left pose by 2.7 s,
	/// then a 5.5 s drift to Pos_MoveActionEnd during which the reply appears at 4.2 s. The camera
	/// is back at origin by 9.7 s, when isAction clears, and the idle dance and wait dialog follow
	/// at 14.7 s.
	/// </summary>
	IEnumerator Scheduler_leftMoveAction() {
		// The lead-in runs before isAction is set, so during it another trigger can still cancel
		// and replace this sequence.
		yield return new WaitForSeconds(2f);
		
		isAction = true;
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 0.2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_MoveActionLeft, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_MoveActionLeft, "time", 0.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);
		
		// rejoinderAction is called right after this long tween starts, so its 1.5 second delay
		// ends while the camera is still drifting.
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_MoveActionEnd, "time", 5.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_MoveActionEnd, "time", 5.5f , "easeType", iTween.EaseType.easeOutSine));
		
		rejoinderAction();
		
		yield return new WaitForSeconds(5.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		// Cleared before the final 5 second wait, so a trigger in that window is accepted, and its
		// StopAllCoroutines cancels the idle dance and wait dialog below.
		isAction = false;
		
		yield return new WaitForSeconds(5);
		Action_DanceIdle.SetActive(true);
		
		WaitDialogPlay();
		yield break;
		
	}
	
	void RightMoveAction() {
		if(!isAction) {
			iTween.Stop(ActionCamrea);
			
			StopAllCoroutines();
			StartCoroutine("Scheduler_rightMoveAction");
		}
	}
	
	/// <summary>
	/// Same timeline as the left sweep, with Pos_MoveActionRight as the first pose.
	/// </summary>
	IEnumerator Scheduler_rightMoveAction() {
		yield return new WaitForSeconds(2f);
		
		isAction = true;
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 0.2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_MoveActionRight, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_MoveActionRight, "time", 0.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_MoveActionEnd, "time", 5.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_MoveActionEnd, "time", 5.5f , "easeType", iTween.EaseType.easeOutSine));
		
		rejoinderAction();
		
		yield return new WaitForSeconds(5.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		isAction = false;
		
		yield return new WaitForSeconds(5);
		Action_DanceIdle.SetActive(true);
		
		WaitDialogPlay();
		
		yield break;
	}
	
	void ZoomAction() {
		if(!isAction) {
			iTween.Stop(ActionCamrea);
			
			StopAllCoroutines();
			StartCoroutine("Scheduler_zoomAction");
		}
	}
	
	/// <summary>
	/// The waits after the first step (1.5 s for a 1 s tween) and the fourth (2.5 s for a 0.8 s
	/// tween) are longer than the tweens, so the camera rests before the next sound and move. The
	/// reply is queued at 4.7 s after the call and shows at 6.2 s; the camera is back at origin by
	/// 8.7 s.
	/// </summary>
	IEnumerator Scheduler_zoomAction() {
		yield return new WaitForSeconds(2f);
		
		isAction = true;
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 0.2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_ZoomFirst, "time", 1f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_ZoomFirst, "time", 1f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_ZoomSecond, "time", 0.3f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_ZoomSecond, "time", 0.3f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_ZoomThird, "time", 0.3f , "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_ZoomThird, "time", 0.3f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);
		
		rejoinderAction();
		
		Snd_CameraAction.Play();
		
		// easeOutElastic overshoots and then settles on the target, unlike the sine easing used
		// for every other move.
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_ZoomForth, "time", 0.8f , "easeType", iTween.EaseType.easeOutElastic));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_ZoomForth, "time", 0.8f , "easeType", iTween.EaseType.easeOutElastic));
		
		yield return new WaitForSeconds(2.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		isAction = false;
		
		yield return new WaitForSeconds(5);
		Action_DanceIdle.SetActive(true);
		
		WaitDialogPlay();
		yield break;
	}
	
	void HeadImpactMoveAction() {
		if(!isAction) {
			iTween.Stop(ActionCamrea);
			
			StopAllCoroutines();
			StartCoroutine("Scheduler_HeadImpactMoveAction");
		}
	}
	
	/// <summary>
	/// For blue, yellow and red in that order, a zero-time tween jumps to element 0 and, after a
	/// 0.2 second pause, a 2 second tween sweeps to element 1. The camera sound plays only before
	/// the first jump.
	/// </summary>
	IEnumerator Scheduler_HeadImpactMoveAction() {
		yield return new WaitForSeconds(2f);
		
		isAction = true;
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 0.2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactMoveBlue[0], "time", 0f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactMoveBlue[0], "time", 0f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactMoveBlue[1], "time", 2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactMoveBlue[1], "time", 2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(2f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactMoveYellow[0], "time", 0f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactMoveYellow[0], "time", 0f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactMoveYellow[1], "time", 2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactMoveYellow[1], "time", 2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(2f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactMoveRed[0], "time", 0f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactMoveRed[0], "time", 0f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactMoveRed[1], "time", 2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactMoveRed[1], "time", 2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(2f);
		
		// The reply is queued only after all three sweeps, 8.8 seconds after the call, and shows
		// at 10.3 s while the camera still holds the red end pose.
		rejoinderAction();
		
		yield return new WaitForSeconds(1.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		isAction = false;
		
		yield return new WaitForSeconds(5);
		Action_DanceIdle.SetActive(true);
		
		WaitDialogPlay();
		yield break;
	}
	
	void HeadImpactAction() {
		if(!isAction) {
			iTween.Stop(ActionCamrea);
			
			StopAllCoroutines();
			StartCoroutine("Scheduler_HeadImpactAction");
		}
	}
	
	/// <summary>
	/// Three cuts, to the blue, yellow and red poses at 2.2, 3.7 and 5.2 seconds after the call,
	/// with the sound only on the first. The reply is queued at 6.7 s and shows at 8.2 s, when the
	/// return starts; isAction clears at 9.7 s.
	/// </summary>
	IEnumerator Scheduler_HeadImpactAction() {
		yield return new WaitForSeconds(2f);
		
		isAction = true;
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 0.2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.2f);
		
		Snd_CameraAction.Play();
		
		// A time of 0 makes this a cut rather than a gradual move.
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactBlue, "time", 0f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactBlue, "time", 0f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactYellow, "time", 0f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactYellow, "time", 0f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_HeadImpactRed, "time", 0f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_HeadImpactRed, "time", 0f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		rejoinderAction();
		
		yield return new WaitForSeconds(1.5f);
		
		Snd_CameraAction.Play();
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		isAction = false;
		
		yield return new WaitForSeconds(5);
		Action_DanceIdle.SetActive(true);
		
		WaitDialogPlay();
		yield break;
	}
	
	void LegAction() {
		if(!isAction) {
			iTween.Stop(ActionCamrea);
			
			StopAllCoroutines();
			StartCoroutine("Scheduler_LegAction");
		}
	}
	
	/// <summary>
	/// The only sequence with no camera sound and no pose other than Pos_Origin. The camera holds
	/// there until 5.5 s after the call, the reply is queued then and shows at 7.0 s, and the
	/// closing 1.5 second return to the same origin keeps isAction set until 8.5 s.
	/// </summary>
	IEnumerator Scheduler_LegAction() {
		yield return new WaitForSeconds(2f);
		
		isAction = true;
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 0.2f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 0.2f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(3.5f);
		
		rejoinderAction();
		
		yield return new WaitForSeconds(1.5f);
		
		iTween.MoveTo(ActionCamrea, iTween.Hash("position", Pos_Origin, "time", 1.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCamrea, iTween.Hash("rotation", Pos_Origin, "time", 1.5f , "easeType", iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1.5f);
		
		isAction = false;
		
		yield return new WaitForSeconds(5);
		Action_DanceIdle.SetActive(true);
		
		WaitDialogPlay();
		yield break;
	}
	
	/// <summary>
	/// Shows one random wait dialog, with the same non-empty requirement as the reply dialogs, and
	/// activates the guide hand only if it is not already active itself.
	/// </summary>
	void WaitDialogPlay() {
		int Dialog_Wait_Index = Random.Range(0, Dialog_Wait.Length);
		
		Dialog_Wait[Dialog_Wait_Index].SetActive(true);
		
		if(GuideHand.activeSelf.Equals(false))
			GuideHand.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
