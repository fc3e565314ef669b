/*
 * Loops a drag-gesture demo. A guide hand resets to its start and shows a pressed frame, and may
 * spawn a drag effect. It then tweens to TargetPosition, shows the released frame and may spawn a
 * release effect, and after EndDelay it begins again. Start and OnEnable launch the loop, and
 * OnDisable stops it and puts the hand back. MoveEnd is called by iTween on arrival. It detaches
 * the drag effect and lets it finish and destroy itself.
 */
using UnityEngine;
using System.Collections;

public class myDragHand : MonoBehaviour {
	/// <summary>
	/// 핸드 모델
	/// </summary>
	public GameObject Obj_GuideHand;
	/// <summary>
	/// 핸드 타겟 위치
	/// </summary>
	public Transform TargetPosition;
	private Vector3 OriginPos;
	/// <summary>
	/// 핸드 이동 시간
	/// </summary>
	public float dragEndtime;
	public float EndDelay;
	public float releaseOffset;
	public iTween.EaseType easeType;
	/// <summary>
	/// 이펙트 플레이
	/// </summary>
	public bool isViewEff;
	public ParticleEmitter Eff_Drag;
	public ParticleEmitter Eff_Release;
	ParticleEmitter CloneDrag;
	bool isStart;

	void Start () {
		OriginPos=Obj_GuideHand.transform.position;
		// On first activation both OnEnable and Start run, and isStart keeps them from starting
		// two loops.
		if(!isStart){
			isStart=true;
			StartCoroutine(Scheduler_Drag());
		}
	}
	void OnEnable(){
		OriginPos=Obj_GuideHand.transform.position;
		if(!isStart){
			isStart=true;
			StartCoroutine(Scheduler_Drag());
		}
	}
	void OnDisable(){
		if(CloneDrag!=null){
			Destroy(CloneDrag.gameObject);
		}
		isStart=false;
		StopAllCoroutines();
		iTween.Stop(Obj_GuideHand);
		Obj_GuideHand.transform.position=OriginPos;
	}
	IEnumerator Scheduler_Drag(){
		Obj_GuideHand.transform.position=OriginPos;
		// The frame is switched by moving the main texture's x offset between 0.5 and 0. Because
		// this is sharedMaterial, every renderer using that material changes too.
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0));

		yield return new WaitForSeconds(0.5f);
		if(isViewEff&&Eff_Drag!=null){
			CloneDrag=Instantiate(Eff_Drag) as ParticleEmitter;
			CloneDrag.gameObject.SetActive(true);
			CloneDrag.transform.parent=Eff_Drag.transform.parent;
			CloneDrag.transform.position=Eff_Drag.transform.position;
			CloneDrag.emit=true;

		}
		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0,0));

		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(Obj_GuideHand,iTween.Hash("position",TargetPosition,"time",dragEndtime,"easeType",easeType,"oncomplete","MoveEnd","oncompletetarget",gameObject));
		// The release comes releaseOffset seconds after the tween's nominal end.
		yield return new WaitForSeconds(dragEndtime+releaseOffset);

		Obj_GuideHand.renderer.sharedMaterial.SetTextureOffset("_MainTex",new Vector2(0.5f,0));
		if(isViewEff&&Eff_Release!=null){
			ParticleEmitter CloneRelease=Instantiate(Eff_Release) as ParticleEmitter;
			CloneRelease.transform.parent=transform.parent;
			CloneRelease.transform.position=Eff_Release.transform.position;
			CloneRelease.gameObject.SetActive(true);
		}
		
		yield return new WaitForSeconds(EndDelay);
		StartCoroutine(Scheduler_Drag());
	}
	void MoveEnd(){
		if(isViewEff){
			if(CloneDrag!=null){
				CloneDrag.transform.parent=transform.parent;
				CloneDrag.emit=false;
				CloneDrag.GetComponent<ParticleAnimator>().autodestruct=true;
				CloneDrag=null;
			}
		}
	}
	void Update () {
	
	}
}
