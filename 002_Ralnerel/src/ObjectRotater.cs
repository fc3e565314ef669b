/*
 * Swings the object back and forth about its z axis around the angle it had at start, using two
 * iTween rotations that each start the other when they complete. Setting rotateStart begins the
 * swing once, and LoopAudio is shown while it runs.
 */
using UnityEngine;

public class ObjectRotater : MonoBehaviour {

	public bool rotateStart;
	public bool startKey;
	public Vector3 originAngle;
	public float angle;
	public float speed;
	public iTween.EaseType easeType;
	public GameObject LoopAudio;

	// Use this for initialization
	void Start () {
		// Every swing is measured from this saved angle; with angle 30 and a starting z of 0, the
		// object swings between 30 and -30.
		originAngle = this.transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		if(rotateStart && !startKey)
		{
			// Latched so the swing starts only once, even though rotateStart stays true on later
			// frames.
			startKey = true;
			StartRotate();
		}
	}
	
	/// <summary>
	/// Stopping first ends the StartRotate and StartRotate_Reciver chain, so the ease back to the
	/// saved angle is not overridden.
	/// </summary>
	void RotateStop(){
		iTween.Stop(gameObject);
		if(LoopAudio != null)
			LoopAudio.SetActive(false);

			iTween.RotateTo(gameObject,iTween.Hash(
			                                       "z",originAngle.z,                           
			                                       "speed",speed,
			                                       "easeType",easeType));
	}
	
	void StartRotate(){
		if(LoopAudio != null)
			LoopAudio.SetActive(true);

		iTween.RotateTo(gameObject,iTween.Hash(
		                                       "z",originAngle.z + angle,                           
		                                       "speed",speed,
		                                       "easeType",easeType,
		                                       "oncomplete","StartRotate_Reciver",
		                                       "oncompletetarget",gameObject));
	}
	
	void StartRotate_Reciver(){
		iTween.RotateTo(gameObject,iTween.Hash(
		                                       "z",originAngle.z - angle,                           
		                                       "speed",speed,
		                                       "easeType",easeType,
		                                       "oncomplete","StartRotate",
		                                       "oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Negating the x texture scale mirrors the material's texture horizontally, and a second call
	/// restores it.
	/// </summary>
	void objectFlip(){
		this.gameObject.renderer.material.mainTextureScale = 
			new Vector2(this.gameObject.renderer.material.mainTextureScale.x * -1,
			            this.gameObject.renderer.material.mainTextureScale.y);
	}
}
