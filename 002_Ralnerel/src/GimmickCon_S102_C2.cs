/*
 * Plays a one-shot gimmick on ActionStart: the object snaps to startPos and startScale, then
 * tweens its position, scale and alpha as each flag allows. Update destroys the object once its
 * material alpha is at or below 0, which a fade-out reaches after fadeDuration.
 */
using UnityEngine;

public class GimmickCon_S102_C2 : MonoBehaviour {
	
	public bool isGimmickMove;
	public Vector3 startPos;
	public Vector3 endPos;
	public float moveDuration;
	
	public bool isGimmickScale;
	public Vector3 startScale;
	public Vector3 endScale;
	public float scaleDuration;
	
	public bool isGimmickFadeOut;
	public float fadeDuration;
	
	string state = "start";

	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(gameObject.renderer.material.color.a <= 0)
		{
			Destroy(gameObject);
		}
		
	}
	
	void ActionStart(){
		
		gameObject.transform.position = startPos;
		gameObject.transform.localScale = startScale;
		
		if(isGimmickMove)
		{
			iTween.MoveTo(gameObject, iTween.Hash("time", moveDuration, "position", endPos));
		}
		
		if(isGimmickScale)
		{
			iTween.ScaleTo(gameObject, iTween.Hash("time", scaleDuration, "scale", endScale));
		}
		
		if(isGimmickFadeOut)
		{
			iTween.FadeTo(gameObject, iTween.Hash("time", fadeDuration, "alpha", 0f));
		}
		
	}
}
