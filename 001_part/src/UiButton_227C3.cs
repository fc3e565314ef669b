/*
 * Flashes a button when tapped: OpaqueButton sets full alpha and schedules TranslucentButton to
 * drop it to 0.4 after 0.3 s; GameController_227C3 calls OpaqueButton on each button hit.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class UiButton_227C3 : MonoBehaviour
{
	public GameController_227C3 gameController;
	public WaitingMessage waitMessage;
	public GameObject touchSound;
	public UiButton_227C3()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  TranslucentButton()
	{
		Color color = transform.renderer.material.color;
		color.a = 0.4f;
		transform.renderer.material.color = color;
	}
	public virtual void  OpaqueButton()
	{
		// Cancelling the pending dim makes rapid taps restart the 0.3 s window.
		if (IsInvoking("TranslucentButton") == true)
		{
			CancelInvoke("TranslucentButton");
		}
		Color color = transform.renderer.material.color;
		color.a = 1f;
		transform.renderer.material.color = color;
		Invoke("TranslucentButton", 0.3f);
	}
	public virtual void Main()
	{
	}
}
