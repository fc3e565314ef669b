/*
 * Moves an effect object in clamped steps and reports success when a move ends while it overlaps
 * checkItem. Move scales the offset, clamps it to the min/max box, plays the drag sound and tweens
 * the position and a random z rotation over 0.5 s. Entering checkItem's trigger blocks further
 * moves, and leaving it unblocks them. The tween then calls OnCompleteMove.
 */
using UnityEngine;

[System.Serializable]
public class s205C2_sweep_effect_manager : MonoBehaviour
{
	public GameObject controller;
	public GameObject checkItem;
	public float speed;
	public float minXPos;
	public float maxXPos;
	public float minYPos;
	public float maxYPos;
	public AudioSource sound_drag;
	public AudioSource sound_complete;

	Vector3 originRotation;
	
	bool bStop = false;
	bool bCompleteMove = true;
	bool bTriggerEnter = false;

	public void Start()
	{
		originRotation = transform.eulerAngles;
	}
	
	public void Update()
	{
	}

	//이팩트 멈추기
	public void Stop()
	{
		bStop = true;
	}
	
	public void Move(Vector3 pos)
	{
		if( bStop == true ) return;
		
		bCompleteMove = false;

//이팩트 이동
		Vector3 effectPos = gameObject.transform.position;
		
		// Example: speed 2 and pos (0.5, -1) shift the effect by (1, -2) before clamping.
		effectPos.x += pos.x*speed;
		effectPos.y += pos.y*speed;
		
		//X
		if( effectPos.x < minXPos ) effectPos.x = minXPos;
		else if( effectPos.x > maxXPos ) effectPos.x = maxXPos;
		//Y
		if( effectPos.y < minYPos ) effectPos.y = minYPos;
		else if( effectPos.y > maxYPos ) effectPos.y = maxYPos;
		
		//이동 사운드
		sound_drag.Play();
		
		iTween.MoveTo(gameObject, iTween.Hash("position", effectPos, "time", 0.5f, "oncomplete", "OnCompleteMove", "oncompletetarget", gameObject));
		iTween.RotateTo(gameObject, iTween.Hash("z", Random.Range(0,5), "time", 0.5f));
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if( other.gameObject == checkItem )
			{
				bStop = true;
				bTriggerEnter = true;
			}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if( other.gameObject == checkItem )
			{
				bStop = false;
				bTriggerEnter = false;
			}
	}
	
	//이팩트 이동 완료
	public void OnCompleteMove()
	{
		// A tween already running when the trigger is entered still finishes here, so that move
		// can send SuccessStep.
		if( bTriggerEnter == true )
			{
				controller.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);

				//완료 사운드
				sound_complete.Play();
			}
	}
}
