/*
 * Holds a per-pumpkin touch effect and right-answer flag. StartEffect shows touchEffect until
 * NaverPlayEffect hides it and turns it off for good. isRightAnswer, once set, is never cleared
 * here.
 */
using UnityEngine;

[System.Serializable]
public class Pumpkin_s210C1 : MonoBehaviour {
	public GameObject touchEffect;
	public bool isRightAnswer;

	bool noTouchEffect ;
	// Use this for initialization
	public virtual void Start () {
	}

	public Pumpkin_s210C1() {
		// Starts true, so StartEffect works until NaverPlayEffect clears it.
		noTouchEffect = true ;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void StartEffect () {
		if( noTouchEffect )
			this.touchEffect.SetActive( true );
	}
	
	public virtual void EndEffect () {
		this.touchEffect.SetActive( false );
	}

	public virtual void NaverPlayEffect () {
		EndEffect();
		noTouchEffect = false ;
	}

	public virtual void SetRightAnswer () {
		isRightAnswer = true ;
	}

	public virtual bool GetRightAnswer () {
		return isRightAnswer ;
	}
	
	public virtual void Main(){}
}
