/*
 * Moves a guide effect from a start point to an end point over and over. Each finished tween's
 * oncomplete calls ActionStart again, which snaps the effect back to the start. ActionStop halts
 * the current tween, so its oncomplete never fires and the loop ends.
 */
using UnityEngine;

public class e208w203_GuideEffect : MonoBehaviour {
	public GameObject guideEffect;
	public Transform startTransform;
	public Transform endTransform;
	public float moveTime;
	public iTween.EaseType easetype;
	public bool bAutoStart;
	// Use this for initialization
	void Start () {
		if(bAutoStart)
			ActionStart();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void ActionStart()
	{
		// Snapping to the start on every pass keeps each loop the same length, even if the effect
		// has drifted.
		guideEffect.transform.position = startTransform.position;
		iTween.MoveTo(guideEffect,iTween.Hash("position", endTransform, "time", moveTime, "easetype", easetype, "oncomplete", "OnMoveComplete", "oncompletetarget", this.gameObject));
	}
	void OnMoveComplete()
	{
		this.ActionStart();
	} 
	
	void ActionStop()
	{
		iTween.Stop(guideEffect);
	}
}
