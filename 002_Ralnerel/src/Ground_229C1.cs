/*
 * A ground tile that darkens on trigger contact and then fades back over 4.5 s, with its collider
 * off for the whole cycle. A flower ground adds one to checker.firstContectCount, but only on its
 * very first contact.
 */
using UnityEngine;

public class Ground_229C1 : MonoBehaviour {

	public bool isFlowerGround = false;
	public bool isChange = false;

	private Color originColor;
	private Color chageToColor;

	private bool isFirstContect = true;

	public Checker_229C1 checker;

	// Use this for initialization
	void Start () 
	{
		originColor = gameObject.renderer.material.color;
		// Dark grey that keeps the original alpha.
		chageToColor = new Color(0.2f,0.2f,0.2f,originColor.a);

		// Gives each tile its own material copy, so the colour tweens change only this tile and
		// not others sharing the material.
		gameObject.renderer.material = Instantiate(gameObject.renderer.material) as Material;
	}

	void OnTriggerEnter(Collider coll)
	{
		if ( isChange == false )
		{
			if ( isFirstContect && isFlowerGround )
			{
				isFirstContect = false;
				checker.firstContectCount++;
			}
			
			isChange = true;
			
			// Disabled so that no new contact restarts the cycle; initState turns it back on about
			// 5 s later.
			gameObject.collider.enabled = false;

			Debug.Log("ColliderEnter");
			
			iTween.ColorTo(gameObject,iTween.Hash("color",chageToColor,"easetype",iTween.EaseType.linear,"time",0.5f,
			                                      "oncomplete","returnColor","oncompletetarget",this.gameObject));
		}
	}

	private void returnColor()
	{
		iTween.ColorTo(gameObject,iTween.Hash("color",originColor,"easetype",iTween.EaseType.linear,"time",4.5f,
		                                      "oncomplete","initState","oncompletetarget",this.gameObject));
	}

	private void initState()
	{
		isChange = false;
		collider.enabled = true;
	}

}
