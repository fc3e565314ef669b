/*
 * Flashes a button: OpaqueButton sets the material alpha to 1 and schedules TranslucentButton to
 * drop it back to 0.4 after 0.3 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class UiButton_227C1 : MonoBehaviour
{
	public GameController_227C1 gameController;
	public WaitingMessage waitMessage;
	public GameObject touchSound;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void TranslucentButton ()
	{
		var _OPACITY = 0.4f;
		gameObject.transform.renderer.material.color = new Color(gameObject.transform.renderer.material.color.r,  gameObject.transform.renderer.material.color.g, gameObject.transform.renderer.material.color.b, _OPACITY);
	}

	public virtual void OpaqueButton ()
	{
		// Cancelling the pending call first means rapid taps keep the button opaque until 0.3
		// seconds after the last one.
		if ( IsInvoking("TranslucentButton") )	CancelInvoke("TranslucentButton");

		var _OPACITY = 1f;
		gameObject.transform.renderer.material.color = new Color(gameObject.transform.renderer.material.color.r,  gameObject.transform.renderer.material.color.g, gameObject.transform.renderer.material.color.b, _OPACITY);

		Invoke("TranslucentButton", 0.3f);
	}
}
