/*
 * Repeats a guide-hand move to EndPos with a particle trail while the component is enabled.
 * OnEnable records the hand's position and calls ActionStart, which resets the hand and starts
 * Scheduler_ActionStart. Each run waits 0.5 s, turns emission on and tweens the hand over
 * actionTime. It then waits a further 0.5 s, turns emission off, waits 0.5 s more and calls
 * ActionStart again. Start saves the emitter's energy and velocity values so particleInit can
 * restore them.
 */
using UnityEngine;
using System.Collections;

public class GuideHand_Simple : MonoBehaviour {
	
	public GameObject GuideHand;
	public Transform EndPos;
	public float	actionTime;
	public iTween.EaseType easeType;
	private Vector3 OriginPos;
	
	public ParticleEmitter particle;
	private float orgParticleMinVal;
	private float orgParticleMaxVal;
	private Vector3 orgParticleRndVal;
		
	void Start () {
		Debug.Log("start");
		OriginPos = GuideHand.transform.position;
		orgParticleMinVal = particle.minEnergy;
		orgParticleMaxVal = particle.maxEnergy;
		orgParticleRndVal = particle.rndVelocity;
	}
	
	void particleInit () {
		particle.emit = false;
		particle.minEnergy	= orgParticleMinVal;
		particle.maxEnergy	= orgParticleMaxVal;
		particle.rndVelocity = orgParticleRndVal; 
	}
	
	void OnEnable () {
		OriginPos = GuideHand.transform.position;
		ActionStart();
	}
	
	void OnDisable () {
	 	// Puts the hand back before stopping the loop, so a later enable starts from the same
	 	// spot.
	 	GuideHand.transform.position = OriginPos;
		StopAllCoroutines();
	}

	
	void ActionStart () {
		Debug.Log("ACTIONstart");
		StopCoroutine(Scheduler_ActionStart());
		GuideHand.transform.position = OriginPos;
		GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
		StartCoroutine(Scheduler_ActionStart());
	}
	
	IEnumerator Scheduler_ActionStart(){
		
		yield return new WaitForSeconds(0.5f);
		GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.0f,0)); 
		particle.emit = true;
		iTween.MoveTo(GuideHand, iTween.Hash("position", EndPos, "time", actionTime, "easeType", easeType));
		// After actionTime plus the next 0.5 s, the hand has rested at EndPos for half a second
		// before emission stops.
		yield return new WaitForSeconds(actionTime);
		yield return new WaitForSeconds(0.5f);
		GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
		particle.emit = false;
		yield return new WaitForSeconds(0.5f);
		ActionStart();
	}
	
	
	void Update () {
		
	}
}
