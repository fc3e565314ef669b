/*
 * Bursts a firework. FireWorkReady gathers all children at the parent's position. FireWorkStart
 * fades the children, and the parent when it has a material, to alpha 0 over 1 second while moving
 * the children out onto a circle, then plays the sound. Once that coroutine finishes, Update
 * destroys the object when the first child's alpha reaches 0.
 */
using UnityEngine;
using System.Collections;

public class FireWorkCon_S102_C3 : MonoBehaviour {
	
	public float fireWorkRadius;
	/// <summary>
	/// 1 delays the spread and the sound by 0.3 seconds and 2 starts both at once; any other value
	/// fades without moving and without sound.
	/// </summary>
	public int fireWorkTypeNum;
	public AudioSource fireworkSound;
	
	private bool isFireWorkStart;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isFireWorkStart)
		{
			if(gameObject.transform.GetChild(0).gameObject.renderer.material.color.a <= 0)
			{
				Destroy(gameObject);
			}
		}			
		
	}
	
	void FireWorkReady(){
		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			gameObject.transform.GetChild(i).gameObject.transform.position = gameObject.transform.position;
		}
	}
	
	void FireWorkStart(){
		StartCoroutine("FireWorkStartCoroutine");
			
	}
	
	IEnumerator FireWorkStartCoroutine(){
		
		if(gameObject.renderer.material)
		{
			iTween.FadeTo(gameObject, iTween.Hash("time", 1f, "alpha", 0f));
		}
		
		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			iTween.FadeTo(gameObject.transform.GetChild(i).gameObject, iTween.Hash("time", 1f, "alpha", 0f));			
		}
			
		Vector3 tempPos;
		
		switch(fireWorkTypeNum)
		{	
		case 1:
			for(int i = 0; i < gameObject.transform.childCount; i++)
			{
				// Child i goes to angle π(1 − 2i)/n on a circle of radius fireWorkRadius, where n
				// is the child count. Example: with 4 children the angles are π/4, −π/4, −3π/4 and
				// −5π/4, evenly spaced and running clockwise.
				tempPos = new Vector3(gameObject.transform.position.x + fireWorkRadius*Mathf.Cos(Mathf.PI*(-2*i+1)/gameObject.transform.childCount), 
									gameObject.transform.position.y + fireWorkRadius*Mathf.Sin(Mathf.PI*(-2*i+1)/gameObject.transform.childCount), 
									gameObject.transform.position.z);
				
				iTween.MoveTo(gameObject.transform.GetChild(i).gameObject, iTween.Hash("position", tempPos, "time", 1, "delay", 0.3f));	
			}
			
			yield return StartCoroutine("PlayFireWorkSound", 0.3f);
			break;
			
		case 2:
			for(int i = 0; i < gameObject.transform.childCount; i++)
			{
				tempPos = new Vector3(gameObject.transform.position.x + fireWorkRadius*Mathf.Cos(Mathf.PI*(-2*i+1)/gameObject.transform.childCount), 
									gameObject.transform.position.y + fireWorkRadius*Mathf.Sin(Mathf.PI*(-2*i+1)/gameObject.transform.childCount), 
									gameObject.transform.position.z);
							
				iTween.MoveTo(gameObject.transform.GetChild(i).gameObject, iTween.Hash("position", tempPos, "time", 1));	
			}
			
			yield return StartCoroutine("PlayFireWorkSound", 0f);
			break;
		}
		isFireWorkStart = true;
	}
	
	IEnumerator PlayFireWorkSound(float delay){
		yield return new WaitForSeconds(delay);
		fireworkSound.Play();
	}
	
}
