/*
 * This script holds one ticket's appleBool flag. The flag starts true and is cleared by SetBool
 * when the ticket is clicked, and the shaker only picks tickets whose flag is still true.
 * PlayShake wobbles the ticket around x with a chain of timed tweens.
 */
using System;
using UnityEngine;

//응모권 스크립트 - 각 응모권에 스크립트를 할당
[Serializable]
public class e201w3g3_Applebool : MonoBehaviour
{
    public bool appleBool = true;
    
	
	public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void SetBool()
	{
		appleBool = false;
	}
	
	public virtual bool GetBool()
	{
		return appleBool;
	}
	
	public virtual void PlayShake()
	{
		// The x angles work out to 270 and 310 degrees alternately (-450+720 and -410+720). The
		// wobble then settles at 290 degrees (-430+720) after about 0.9 seconds.
		iTween.RotateTo(gameObject, iTween.Hash("x", -450f + 720, "time", 0.05f, "delay", 0f));
		iTween.RotateTo(gameObject, iTween.Hash("x", -410f + 720, "time", 0.2f, "delay", 0.05f));
		iTween.RotateTo(gameObject, iTween.Hash("x", -450f + 720, "time", 0.2f, "delay", 0.25f));
		iTween.RotateTo(gameObject, iTween.Hash("x", -410f + 720, "time", 0.2f, "delay", 0.45f));
		iTween.RotateTo(gameObject, iTween.Hash("x", -450f + 720, "time", 0.2f, "delay", 0.65f));
		iTween.RotateTo(gameObject, iTween.Hash("x", -430f + 720, "time", 0.05f, "delay", 0.85f));
	}
}
