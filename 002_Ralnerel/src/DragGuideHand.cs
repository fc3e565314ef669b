/*
 * Loops a guide-hand drag demonstration while the component is enabled. Scheduler_Drag resets the
 * hand and changes its texture offset. If enabled, it spawns a drag particle clone. It then tweens
 * the hand to TargetPosition and restarts itself after the release and end delays. When the tween
 * finishes, iTween calls MoveEnd on this object; MoveEnd hands off the drag clone and spawns a
 * release effect. OnDisable destroys any drag clone still held, stops the loop and tween, and
 * returns the hand to its start.
 */
using UnityEngine;
using System.Collections;

public class DragGuideHand : MonoBehaviour {
	
	public GameObject Obj_GuideHand;
	public Transform TargetPosition;
	private Vector3 OriginPos;	
	public float dragEndtime;
	public float EndDelay;
	public float releaseOffset;
	
	public iTween.EaseType easeType;
	
	public bool isViewEff;
	
	public ParticleEmitter Eff_Drag;
	public ParticleEmitter Eff_Release;
	
	private ParticleEmitter CloneDrag;
	
	void Start () {
		OriginPos = Obj_GuideHand.transform.position;
	}
	
	void OnEnable () {
		// Captured again on every enable, before the loop starts. OnDisable puts the hand back at
		// this spot.
		OriginPos = Obj_GuideHand.transform.position;
		StartCoroutine(Scheduler_Drag());
	}
	
	void OnDisable () {
		if(CloneDrag != null) Destroy(CloneDrag.gameObject);
		StopAllCoroutines();
		iTween.Stop(Obj_GuideHand);
		Obj_GuideHand.transform.position = OriginPos;
	}
	
		
	IEnumerator Scheduler_Drag() {
		Obj_GuideHand.transform.position = OriginPos;
		
		// sharedMaterial changes the material asset itself, so every renderer that shares it is
		// affected, not just this hand.
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0)); 
		yield return new WaitForSeconds(0.5f);
		if(isViewEff && Eff_Drag != null){
			CloneDrag = Instantiate(Eff_Drag) as ParticleEmitter;
			CloneDrag.gameObject.SetActive(true);
			CloneDrag.transform.parent = Eff_Drag.transform.parent;
			CloneDrag.transform.position = Eff_Drag.transform.position;
			CloneDrag.emit = true;
		} 
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0,0)); 
		yield return new WaitForSeconds(0.5f);
		
		 // The oncomplete target is this object, so MoveEnd here runs when the hand arrives.
		 iTween.MoveTo(Obj_GuideHand, iTween.Hash("position", TargetPosition, "time", dragEndtime, "easeType",easeType, "oncomplete", "MoveEnd", "oncompletetarget", gameObject));
		
		// releaseOffset adds to the wait. For example, dragEndtime 1 and releaseOffset 0.2 keep
		// the arrival pose for 0.2 s before the offset changes.
		yield return new WaitForSeconds(dragEndtime + releaseOffset);
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0)); 
		yield return new WaitForSeconds(EndDelay);
		// Starts a fresh coroutine instead of looping, and the current one finishes right after.
		StartCoroutine(Scheduler_Drag());
	}
	
	void MoveEnd(){
	if(isViewEff){
		if(CloneDrag != null){
			// Reparents the clone so it keeps existing on its own. Clearing CloneDrag means
			// OnDisable will not destroy it.
			CloneDrag.transform.parent = transform.parent;
			CloneDrag.emit = false;
			CloneDrag = null;
		} 
		if(Eff_Release != null){
			ParticleEmitter CloneRelease = Instantiate(Eff_Release) as ParticleEmitter; 
			CloneRelease.transform.parent = transform.parent;
			CloneRelease.transform.position = Eff_Release.transform.position;
			CloneRelease.gameObject.SetActive(true);
		} 
	}
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
