/*
 * Plays one of four looping motions on a character, with particle effects tied to each motion.
 * IsActiveMotion starts or stops the loop; ActiveMotion activates MotionData[type] and the
 * matching effect, and Update replays the motion each time that object is no longer active while
 * isMotionStart holds. Effects are switched by IsAcitveEffect, which restores the emission rates
 * cached in Start or sets them to zero, so Start must run before any effect is turned on.
 */
using UnityEngine;
using System.Collections;

public class MotionController_e103_w3 : MonoBehaviour {

	public MOTION_TYPE 			motionType = MOTION_TYPE.Non;
	
	public GameObject[] 		MotionData;
	public bool 				isMotionStart;
	private bool                isActiveStart;
	
	public GameObject[]			effObject;
	public iTweenPath 			pathMotion;
	public float				delayTime_TurnStart = 0.8f;
	
	private float[]				orgEff_MinEmission;
	private float[]				orgEff_MaxEmission;
	
	public enum MOTION_TYPE{
		Up = 0,
		Down,
		TrunUp,
		TrunDown,
		Non
	};

	void Start () {
		isActiveStart = true;
		isMotionStart = false;
		
		orgEff_MinEmission = new float[effObject.Length];
		orgEff_MaxEmission = new float[effObject.Length];
		for(int i=0;i < effObject.Length;i++) {
			orgEff_MinEmission[i] = effObject[i].GetComponent<ParticleEmitter>().minEmission;
			orgEff_MaxEmission[i] = effObject[i].GetComponent<ParticleEmitter>().maxEmission;
		}
	}

	void Update () {
		if(isMotionStart) {
			// Replays the motion once per cycle: the latch makes this fire once, effect 0 (up
			// types) or effect 1 (down types) is turned off, and ActiveMotion starts the motion
			// again.
			switch(motionType) {
			case MOTION_TYPE.Up:
			case MOTION_TYPE.TrunUp:
				if(!isActiveStart && !MotionData[(int)motionType].activeSelf) {
					isActiveStart = true;
					IsAcitveEffect(false,0);
					ActiveMotion(motionType);
				}
				break;
			case MOTION_TYPE.Down:
			case MOTION_TYPE.TrunDown:
				if(!isActiveStart && !MotionData[(int)motionType].activeSelf) {
					isActiveStart = true;
					IsAcitveEffect(false,1);
					ActiveMotion(motionType);
				}
				break;
			}
		}
	}
	
	public void IsActiveMotion(bool isActive, int MotionIndex) {
		if(isActive) {
			isMotionStart = true;
			ResetEffect();
			ActiveMotion((MOTION_TYPE)MotionIndex);
		}
		else {
			isMotionStart = false;
			// Also cancels a pending turn-effect coroutine, so it can't switch an effect back on
			// after the reset.
			StopAllCoroutines();
			ResetEffect();
			
			motionType = MOTION_TYPE.Non;
		}
	}

	void ActiveMotion(MOTION_TYPE type, float delayTime) {
		StartCoroutine(ActiveWaitingMotion(type, delayTime));
	}
	
	IEnumerator ActiveWaitingMotion(MOTION_TYPE type, float delayTime) {
		yield return new WaitForSeconds(delayTime);
		ActiveMotion(type);
	}
	
	/// <summary>
	/// For turn motions, effect 2 travels along the iTween path named after pathMotion for
	/// delayTime_TurnStart seconds, then hands over to effect 0 for TrunUp or effect 1 for
	/// TrunDown.
	/// </summary>
	IEnumerator ActiveEffectTurn() {
		IsAcitveEffect(true,2);			// seq eff Active
		iTween.MoveTo(effObject[2], iTween.Hash(
	        "path", iTweenPath.GetPath(pathMotion.name),   
	        "time", delayTime_TurnStart,
	        "easetype",iTween.EaseType.linear
		));

		yield return new WaitForSeconds(delayTime_TurnStart);
		
		IsAcitveEffect(false,2);
		if(motionType == MOTION_TYPE.TrunUp) {
			IsAcitveEffect(true,0);
		}
		else {
			IsAcitveEffect(true,1);
		}
	}
	
	// 캐릭터에 부착된 효과 파티클 컨트롤
	void IsAcitveEffect(bool isActive, int effIndex) {
		
		if(isActive) {
			effObject[effIndex].GetComponent<ParticleEmitter>().minEmission = orgEff_MinEmission[effIndex];
			effObject[effIndex].GetComponent<ParticleEmitter>().maxEmission = orgEff_MaxEmission[effIndex];
		}
		else {
			effObject[effIndex].GetComponent<ParticleEmitter>().minEmission = 0;
			effObject[effIndex].GetComponent<ParticleEmitter>().maxEmission = 0;
		}
		effObject[effIndex].SetActive(isActive);
	}
	
	/// <summary>
	/// Only effects that are currently active are zeroed and switched off.
	/// </summary>
	public void ResetEffect() {
		for(int i=0;i<effObject.Length;i++) {
			if(effObject[i].activeSelf) {
				IsAcitveEffect(false, i);
			}
		}
	}
	
	void ActiveMotion(MOTION_TYPE type) {
		switch(type) {
		case MOTION_TYPE.Up:
			IsAcitveEffect(true,0);
			MotionData[(int)type].SetActive(true);
			isActiveStart = false;
			motionType = type;
			break;
		case MOTION_TYPE.Down:
			IsAcitveEffect(true,1);
			MotionData[(int)type].SetActive(true);
			isActiveStart = false;
			motionType = type;
			break;
		case MOTION_TYPE.TrunUp:
			MotionData[(int)type].SetActive(true);
			isActiveStart = false;
			motionType = type;
			StartCoroutine(ActiveEffectTurn());
			break;
		case MOTION_TYPE.TrunDown:
			MotionData[(int)type].SetActive(true);
			isActiveStart = false;
			motionType = type;
			StartCoroutine(ActiveEffectTurn());
			break;
		case MOTION_TYPE.Non:
			break;
		}
	}
}
