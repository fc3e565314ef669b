/*
 * Runs the last touch round for each frame and the ending zoom. Start shows both frames; touch
 * stays off until PritevioMiniGame or BootsMiniGame picks the camera and round and lights that
 * round's touch effects. A release over an object tagged CollisionBox goes to CheckPoto, which
 * turns touch off, hides the effects, stores the photo's index for the round and starts ClearGame.
 * ClearGame places a ribbon on the photo and after two seconds opens the next cut scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;
using UnityEngine.SocialPlatforms;

public class EP225_C3_MiniGameManager : MonoBehaviour
{	
	
//Raycast hit the GameObject we need
	bool isTouchEnable = false;
	/// <summary>
	/// Null until one of the round methods runs; Update only reads it while touch is on, which
	/// those methods enable.
	/// </summary>
	Camera TouchCamera;
	public Camera PritevioCamera;
	public Camera BootsCamera;
	GameObject HitObj;
// camera zoom in
	public Camera EndingCamera;
	Vector3 CameraDefaultPosition;
//Zoom in to scale up the finished work
	public Transform[] ZoomInPositions;
//photo frame	
	public GameObject PritevioFrame;
	public GameObject[] PritevioPoto_Array;
	public GameObject[] PritevioEffPoto_Array;

	public GameObject BootsFrame;
	public GameObject[] BootsPoto_Array;
	public GameObject[] BootsEffPoto_Array;
	
	
	//photo for frame
	public GameObject[] SwiperBeforePoto_Array;
	public GameObject[] SwiperAfterPoto_Array;
	
	int nSelectPritevioPotoNumber;
	int nSelectBootsPotoNumber;
	
	//gameplay
	bool IsPritevio = true;
	
	
	//Open new CutScene and SE
	public GameObject CS_BootsMiniGame;
	public GameObject CS_Ending;
	
	public GameObject Eff_Ribbon;
	public GameObject Eff_Success;
	
	public GameObject SE_Touch;
	public GameObject Se_Success;
	
	void Start()
	{
		PritevioFrame.SetActive(true);
		BootsFrame.SetActive(true);
	}
	
	void Update()
	{
		//when player release the mouse button;
		if(isTouchEnable)
		{
			// Selection happens on button release, not on press.
			if(Input.GetMouseButtonUp(0))
			{
				Ray ray = TouchCamera.ScreenPointToRay(Input.mousePosition);
				HitObj = null;
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,Mathf.Infinity))
				{
					if(hit.collider.gameObject.tag.Contains("CollisionBox"))
					{
						HitObj = hit.collider.gameObject;
						Debug.Log(HitObj.name);
						CheckPoto();
					}
				}
			}
			
		}
	}

	void CheckPoto()
	{
		if(HitObj != null)
		{
			isTouchEnable = false;
			//close touch Effect
			SetTouchEff(IsPritevio,false);
			
			if(IsPritevio)
			{
				// If the hit object isn't in the round's array, the index keeps its previous
				// value, which starts at 0.
				for(int i = 0; i <  PritevioPoto_Array.Length; i++)
				{
					if(HitObj == PritevioPoto_Array[i])
					{
						nSelectPritevioPotoNumber = i;
						break;
					}
				}
			}
			else
			{
				for(int i = 0; i <  BootsPoto_Array.Length; i++)
				{
					if(HitObj == BootsPoto_Array[i])
					{
						nSelectBootsPotoNumber = i;
						break;
					}
				}
			}
		 
			StartCoroutine("ClearGame");
		}		
	}
	
	IEnumerator ClearGame()
	{
		Se_Success.audio.Play();
		GameObject ribbonObj = Instantiate(Eff_Ribbon) as GameObject;
		// The ribbon goes at the upper-left of the hit collider: half its width left, 40% of its
		// height up, 0.01 further along z. E.g. bounds 2 by 1 centered at (0,0,0) give (-1, 0.4,
		// 0.01).
		ribbonObj.transform.position = new Vector3(HitObj.transform.position.x-HitObj.collider.bounds.size.x*0.5f,HitObj.transform.position.y+HitObj.collider.bounds.size.y*0.4f,HitObj.transform.position.z+0.01f);
		GameObject Eff_Clear = Instantiate(Eff_Success)as GameObject;
		Eff_Clear.transform.position = ribbonObj.transform.position - new Vector3(0,0,0.01f);
		Eff_Clear.SetActive(true);
		// The ribbon slides in from 0.1 units lower z while turning from 90 degrees about y, both
		// over 1 second.
		iTween.MoveFrom(ribbonObj, ribbonObj.transform.position-new Vector3(0,0,0.1f), 1f);	
		iTween.RotateFrom(ribbonObj, new Vector3(0,90,0), 1f);
		yield return new WaitForSeconds(2f);
		// Pritevio's round leads into the Boots round; the Boots round leads into the ending.
		if(IsPritevio)
		{
			CS_BootsMiniGame.SetActive(true);
		}		
		else
		{
			CS_Ending.SetActive(true);
		}		
	}
	
	public void PritevioMiniGame()
	{
		TouchCamera = PritevioCamera;
		IsPritevio = true;
		isTouchEnable = true;
		SE_Touch.audio.Play();
		SetTouchEff(IsPritevio,true);
	}
	
	public void BootsMiniGame()
	{
		TouchCamera = BootsCamera;
		IsPritevio = false;
		isTouchEnable = true;
		SE_Touch.audio.Play();
		SetTouchEff(IsPritevio,true);
	}
	
	void SetTouchEff(bool isPritevio, bool isShow)
	{
		if(isPritevio)
		{
			foreach(GameObject EffObj in PritevioEffPoto_Array)
			{
				EffObj.SetActive(isShow);
			}
		}
		else
		{
			foreach(GameObject EffObj in BootsEffPoto_Array)
			{
				EffObj.SetActive(isShow);
			}		
		}
	}
	
	public void ChangePritevioPoto()
	{
		// Uses the same index for both arrays, so the swiper photos must be in the same order as
		// the Pritevio photos.
		PritevioPoto_Array[nSelectPritevioPotoNumber].renderer.material.mainTexture = SwiperBeforePoto_Array[nSelectPritevioPotoNumber].renderer.material.mainTexture;
	}
	
	public void ZoomInPoto()
	{
		StartCoroutine("ZoomInPotoCoroutine");
	}
	IEnumerator ZoomInPotoCoroutine()
	{
        //zooming in
		iTween.MoveTo(EndingCamera.gameObject,iTween.Hash("position",ZoomInPositions[nSelectPritevioPotoNumber].position,"easetype",iTween.EaseType.easeInOutQuad,"time",1f));
		iTween.RotateAdd(EndingCamera.gameObject,iTween.Hash("x",15f,"easetype",iTween.EaseType.easeInOutQuad,"time",1f));
		// The 3 second wait covers the 1 second move, leaving 2 seconds zoomed on the Pritevio
		// photo picked earlier before the camera returns to PritevioCamera's position and tilts
		// back 15 degrees.
		yield return new WaitForSeconds(3f);
		//zooming out
		iTween.MoveTo(EndingCamera.gameObject,iTween.Hash("position",PritevioCamera.transform.position,"easetype",iTween.EaseType.easeInOutQuad,"time",1f));
		iTween.RotateAdd(EndingCamera.gameObject,iTween.Hash("x",-15f,"easetype",iTween.EaseType.easeInOutQuad,"time",1f));
		yield return new WaitForSeconds(1f);
	}
	
	void OnDestroy()
	{
		// The saved-picks object outlives scene loads, so this removes it once this manager is
		// destroyed.
		Destroy(GameObject.Find("SaveFrameNumber"));
    }
}
