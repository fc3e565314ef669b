/*
 * Plays an item's success sequence. SetSuccessStep shows the success effect at once and starts two
 * independent timers. One turns the item to arriveTransform's rotation and tweens it there over
 * movingTime; the other shows attachEffect.
 */
using UnityEngine;

public class Ep139C201_GameItem : MonoBehaviour {

	public int itemIndex = 0;
	public GameObject successEffect;
	public GameObject attachEffect;

	public float attachEffectAppearTime = 0f;
	public Transform arriveTransform;

	public float delayTime = 0f;
	public float movingTime = 0f;
	public iTween.EaseType easetype;

	
	void Start () {
	
	}
	
	void Update () {
		
	}

	void SetSuccessStep()
	{
		successEffect.SetActive( true );
		
		// The two delays are separate, so attachEffect can appear before, during or after the
		// move.
		Invoke( "MovePos", delayTime );
		Invoke( "ShowEffect", attachEffectAppearTime );
	}

	void MovePos()
	{
		gameObject.transform.rotation = arriveTransform.transform.rotation;
		iTween.MoveTo(gameObject, iTween.Hash( "position", arriveTransform.position, "time", movingTime, "easetype", easetype ));
	}
	
	void ShowEffect()
	{
		attachEffect.SetActive( true );
	}
}
