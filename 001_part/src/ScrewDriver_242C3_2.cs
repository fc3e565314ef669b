/*
 * Moves the shared screwdriver between a rest pose (baseTransform) and per-screw target poses
 * (tPosition, indexed by screw ID) using iTween. The controller drives it through SendMessage.
 * Reaching a target calls the controller's ScrewRotatorReady, which hides this driver and starts
 * the screw turning. SetBaseTransform lets the controller change the rest pose for the second
 * half-stage.
 */
using UnityEngine;

public class ScrewDriver_242C3_2 : MonoBehaviour
{
	public GameController_242C3_2 gameController;

	public float moveSpeed = 0.3f;
	public Transform	baseTransform;
	public Transform[]	tPosition;
	public GameObject 	soundScrew;

	private Vector3 targetPoint;

	void Start ()
	{
		
	}

	void Update ()
	{
		
	}
	
	public virtual void GotoBasePosition()
	{
		StopScrewRotSound();
		
		// The oncomplete handler CompleteGotoBasePosition is empty. Scale is tweened only on the
		// way home; GotoTargetPosition leaves scale as it is.
		iTween.MoveTo(gameObject, iTween.Hash("position", baseTransform.position, "time", moveSpeed, "oncomplete", "CompleteGotoBasePosition", "oncompletetarget",this.gameObject));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", baseTransform.localScale, "time", moveSpeed, "easetype",iTween.EaseType.linear));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", baseTransform.rotation.eulerAngles, "islocal", true, "time", moveSpeed, "easeType",iTween.EaseType.linear));
	}
	
	public virtual void CompleteGotoBasePosition()
	{
	}

	public virtual void GotoTargetPosition(int i)
	{
		print(i);
		iTween.MoveTo(gameObject, iTween.Hash("position", tPosition[i].position, "time", moveSpeed,  "easeType",iTween.EaseType.linear, "oncomplete", "CompleteGotoPosition", "oncompletetarget",this.gameObject));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", tPosition[i].rotation.eulerAngles, "islocal", true, "time", moveSpeed, "easeType",iTween.EaseType.linear));
	}
	
	public virtual void CompleteGotoPosition()
	{
		// Completes the handshake started by the controller's ScrewDriverReady.
		gameController.SendMessage("ScrewRotatorReady");
	}

	public virtual Transform GetBaseTransform() // 드라이버 포지션.
	{
		return baseTransform;
	}
	
	public virtual void SetBaseTransform(Transform t)
	{
		// Stores the Transform reference, so each later GotoBasePosition reads t's pose at that
		// moment.
		baseTransform = t;
	}
	
	public virtual void PlayScrewRotSound()
	{	
		if(!soundScrew.activeSelf)	soundScrew.SetActive(true);
	}
	
	public virtual void StopScrewRotSound()
	{	
		soundScrew.SetActive(false);
	}
}
