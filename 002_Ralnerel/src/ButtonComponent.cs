/*
 * Keeps a button's enabled flag and shows it in two ways: the object's Collider is turned on or
 * off so it takes touches or not, and its UIWidget gets the enable or disable tint. Either step is
 * skipped when that component is missing.
 */
using UnityEngine;

public class ButtonComponent : MonoBehaviour
{
	private bool isEnable = true;
	private Color enableColor = Color.white;
	private Color disableColor = DLAColor.lightGray2;

	public void ButtonEnable()
	{
		isEnable = true;
		OnBtnActived();
	}

	public void ButtonDisable()
	{
		isEnable = false;
		OnBtnActived();
	}

	// Shows the button as its state stands: its colour and whether it takes touches.
	public void OnBtnActived()
	{
		Collider buttonCollider = GetComponent<Collider>();
		if (buttonCollider != null)
		{
			buttonCollider.enabled = isEnable;
		}
		SetButtonColor(isEnable ? enableColor : disableColor);
	}

	/// <summary>
	/// Only stores the colour. It shows on the next ButtonEnable, ButtonDisable or OnBtnActived
	/// call.
	/// </summary>
	public void SetEnableButtonColor(Color color)
	{
		enableColor = color;
	}

	public void SetButtonColor(Color color)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.color = color;
		}
	}
}
