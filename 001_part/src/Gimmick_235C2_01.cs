/*
 * Times a spawned object's life from each enable, then destroys it and leaves a half-second copy
 * of the water effect; a starfish clone also bobs along z at start. ActionPlayAnimation turns on
 * the linked object and, depending on this object's name, either moves it through two fixed points
 * or enlarges it and switches its collider off.
 */
using UnityEngine;

public class Gimmick_235C2_01: MonoBehaviour {

	// 삭제될 시간
	public float destroyTime;

	public GameObject waterEffect;
	public GameObject playAnimation;   //  추후 고래떼로 바뀔 게임오브젝트
	
	private float myActiveTime;
	
	public void OnEnable(){
		// Restarting the clock here gives a re-enabled object a full destroyTime again.
		myActiveTime = Time.time;
	}
	
	// Use this for initialization
	public void Start() {
		if( this.gameObject.name == "starfish(Clone)" ) {
			iTween.MoveBy( this.gameObject,iTween.Hash( "z",1.6f, "time",0.7f, "easeType",iTween.EaseType.easeOutQuad ) );
			iTween.MoveBy( this.gameObject,iTween.Hash( "z",-1.6f, "time",0.7f, "delay", 0.8f, "easeType",iTween.EaseType.easeInCubic ) );
		}
	}
	
	// Update is called once per frame
	public void Update () {
		
		if ( myActiveTime + destroyTime <= Time.time ) {
	       	// Destroy only takes effect at frame end, so the effect below is still spawned.
	       	Destroy(this.gameObject);	// 자신의 삭제
			CreateWaterEffect();
    	}
	}
	
	public void CreateWaterEffect() {
		GameObject waterEffect2 = (GameObject)Instantiate(waterEffect, waterEffect.transform.position,waterEffect.transform.localRotation);
		waterEffect2.SetActive(true);
		Destroy(waterEffect2, 0.5f);
	}
	
	public void ActionPlayAnimation() {		
		playAnimation.SetActive(true);
		if( this.gameObject.name != "starfish(Clone)" ) {
			iTween.MoveTo( this.gameObject,iTween.Hash( "position",new Vector3(59.055f,-1.9f,-97.5f), "time",0.5f ) );
			iTween.MoveTo( this.gameObject,iTween.Hash( "position", new Vector3(59.055f,-2.5f,-93), "time",0.5f, "delay", 0.5f ) );
		}
		else {
			iTween.ScaleAdd( this.gameObject, new Vector3(2,2,2), 0.3f );
			SetCollider(false);
		}
	}
	
	public void SetCollider( bool b ) {
		// Only the first collider found is changed, checked in the order sphere, box, mesh; with
		// none of these, nothing happens.
		if( this.gameObject.GetComponent(typeof(SphereCollider)) )
			((SphereCollider)this.gameObject.GetComponent(typeof(SphereCollider))).enabled = b;
		else if( this.gameObject.GetComponent(typeof(BoxCollider)) )
			((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).enabled = b;
		else if( this.gameObject.GetComponent(typeof(MeshCollider)) )
			((MeshCollider)this.gameObject.GetComponent(typeof(MeshCollider))).enabled = b;
	}
}
