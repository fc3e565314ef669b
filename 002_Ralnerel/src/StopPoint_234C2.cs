/*
 * Holds scene references for one stop point; its only behavior, GameColliderEnable, turns on the
 * collider of every object in GameCollider.
 */
using UnityEngine;

public class StopPoint_234C2 : MonoBehaviour {
	public Transform ActionPosition;
	public GameObject mySnowDummy;
	
	public GameObject Action_icicle;
	public Transform Pos_iCicleOriginPos;
	public Transform Pos_iciclePos;
	
	public GameObject[] GameCollider;
	
	public GameObject GuideLine;
	public GameObject GuideLine_inner;
	public GameObject SliceShadow;
	
	public GameObject IceFairy;
	public Transform Pos_FairyOrigin;
	public Transform Pos_FairyExit;
	public ParticleEmitter FairyTail;

	public GameObject Dialog_StartAction;
	public GameObject Dialog_StopAction;
	
	public ParticleEmitter DropStar;
	public ParticleEmitter CurrectParticle;
	
	public GameObject dropParticle;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Each entry needs a collider; an empty array leaves nothing to enable.
	/// </summary>
	public void GameColliderEnable(){
		foreach(GameObject item in GameCollider){
			item.collider.enabled = true;
		}
	}
}
