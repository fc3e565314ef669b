/*
 * Decides one meteorite's result. Start sets world gravity to -speed along x, so physics bodies
 * fall leftward. Hitting the rocket marks a hit and has the controller show a fail dialog and
 * shake the rocket, while an unhit meteorite reaching GoodZone triggers a success dialog.
 */
using UnityEngine;
using System;

[Serializable]
public class Meteorite_223C3 : MonoBehaviour
{
	public float speed = 20;

	public bool collisionRocket;

	public GameObject rocket;
	public GameController_223C3 GameController;

	public GameObject dodgeSound;

	private bool playDodgeSound;

	public virtual void Start ()
	{
		float gravityX = -1 * 	speed;
		Physics.gravity = new Vector3(gravityX, 0 ,0);
	}

	public virtual void Update ()
	{
		DodgeEffectSound();
	}

	public virtual void OnTriggerEnter ( Collider other  ){
		string targetName = other.gameObject.name;
		if ( targetName == "GoodZone" )	{
			//명중에 실패했습니다!
			if ( !collisionRocket  )	GameController.PlaySuccessDialog();			
		} else if ( targetName == "DistroySpacePlanetZone" )	{
			Destroy(gameObject);	
		}
	}

	public virtual void OnCollisionEnter ( Collision collision  ){
		if ( collision.gameObject.name == "Big_rocket_001" ){
			//리니가 운석과 부딛혔습니다.
			collisionRocket = true;

			GameController.PlayFailDialog();
			GameController.ShakeRocket();

		}
	}

	public virtual void DodgeEffectSound ()
	{
		if ( collisionRocket == false && playDodgeSound == false )	{
			// Plays at most once, and only for an unhit meteorite at or left of x = -40 within 15
			// units of the rocket.
			if ( transform.position.x <= -40 && Vector3.Distance(transform.position, rocket.transform.position) < 15 )	{
				//운석이 로켓을 지나쳐감.
				//지나쳐가는 딩딩딩 효과음
				dodgeSound.SetActive(true);
				playDodgeSound = true;
			}
		}
	}
}
