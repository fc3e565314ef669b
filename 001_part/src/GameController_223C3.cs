/*
 * Runs a timed rocket-dodging round. StartGame turns on the map scroller, enables dragging, starts
 * a meteorite loop after one second and schedules ShowMoon five seconds before playTime ends; with
 * the default 60, the moon starts moving at 55 s and arrives at 60 s. CreateMeteorite re-arms
 * itself every 1 to 2 seconds until ShowMoon cancels it 1.5 s later. The moon tween's completion
 * calls End, which stops input and shows completeDialog. A hit runs ShakeRocket, whose shake
 * completion calls EndShake to resume dragging.
 */
using UnityEngine;
using System;

[Serializable]
public class GameController_223C3 : MonoBehaviour
{
	public TouchInput_223C3 touchInputManager;

	public GameObject startScrollMap;
	public GameObject stopScrollMap;
	public GameObject createMeteorite;

	public GameObject[] successDialog;

	public GameObject[] failDialog;

	public GameObject completeDialog;

	public GameObject moon;

	public GameObject rocket;

	public Transform moonPosition;

	public float playTime = 60f;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void StartGame ()
	{
		Invoke("ShowMoon", playTime - 5);
		startScrollMap.SetActive(true);	
		touchInputManager.EnableInput();

		Invoke("CreateMeteorite", 1);
	}

	public virtual void CreateMeteorite ()
	{
		createMeteorite.SetActive(true);
		Invoke("CreateMeteorite", UnityEngine.Random.Range(1f, 2f));
	}

	public virtual void StopCreateMeteorite ()
	{
		if (IsInvoking("CreateMeteorite"))	CancelInvoke("CreateMeteorite");	
	}

	public virtual void PlaySuccessDialog ()
	{
		successDialog[UnityEngine.Random.Range(0, successDialog.Length)].SetActive(true);
	}

	public virtual void PlayFailDialog ()
	{
		failDialog[UnityEngine.Random.Range(0, failDialog.Length)].SetActive(true);
	}

	public virtual void ShowMoon ()
	{
		Invoke("StopCreateMeteorite", 1.5f);

		iTween.MoveTo(moon.gameObject, iTween.Hash("position", new Vector3(12, -8, -7), "easeType", iTween.EaseType.linear, "delay", 0f, "time", 5f, "oncomplete", "End", "oncompletetarget", gameObject));
	}

	public virtual void GoMoon ()
	{
		iTween.MoveTo(rocket.gameObject, iTween.Hash("position", moonPosition.position, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 1.5f));
	}

	public virtual void ShakeRocket ()
	{
		touchInputManager.DisableInput();

		iTween.ShakeRotation(rocket.gameObject, iTween.Hash("amount", new Vector3(5, 5, 5), "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.6f, "oncomplete", "EndShake", "oncompletetarget", gameObject));	

		// These run alongside the shake: the rocket is knocked to x = -50 in 0.15 s, then moved
		// back to x = -46, the x that TouchInput_223C3 pins it to while dragging.
		iTween.MoveTo(rocket.gameObject, iTween.Hash("x", -50, "easeType", iTween.EaseType.easeOutCirc, "delay", 0f, "time", 0.15f));
		iTween.MoveTo(rocket.gameObject, iTween.Hash("x", -46, "easeType", iTween.EaseType.linear, "delay", 0.15f, "time", 0.15f));
	}

	public virtual void EndShake ()
	{
		touchInputManager.ReEnableInput();

		rocket.transform.eulerAngles = new Vector3(0, 180, 90);
	}

	public virtual void End ()
	{
		Physics.gravity = new Vector3(0, -1, 0);

		touchInputManager.DisableInput();

		completeDialog.SetActive(true);
	}
}
