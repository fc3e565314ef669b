/*
 * Shows the ticket badge of a coupon card only for cards of one app id that are not default and
 * whose skinImageType is "pass". The badge's title and two background colors come from the card.
 * Every other card hides the object.
 */
using UnityEngine;

public class CouponTicketUI : MonoBehaviour
{
	public UISprite bg_out;

	public UISprite bg_in;

	public UILabel typeTitle;

	private CouponCardData couponCardData;

	/// <summary>
	/// The lifetime and session color pairs share the same default values, so both look alike
	/// unless they are changed in the inspector.
	/// </summary>
	public Color32 lifeTimeBgOut = new Color32(145, 190, 1, byte.MaxValue);

	public Color32 lifeTimeBgIn = new Color32(178, 210, 77, byte.MaxValue);

	public Color32 sessionTimeBgOut = new Color32(145, 190, 1, byte.MaxValue);

	public Color32 sessionTimeBgIn = new Color32(178, 210, 77, byte.MaxValue);

	public void Setup(CouponCardData cCd)
	{
		couponCardData = cCd;
	}

	public void Refresh()
	{
		if (!(couponCardData.appId == "1000000005"))
		{
			base.gameObject.SetActive(value: false);
		}
		else if (couponCardData.defaultType)
		{
			base.gameObject.SetActive(value: false);
		}
		else if (couponCardData.skinImageType == "pass")
		{
			base.gameObject.SetActive(value: true);
			SetTitle();
			SetBgColor();
		}
		else
		{
			base.gameObject.SetActive(value: false);
		}
	}

	private void SetTitle()
	{
		typeTitle.text = couponCardData.ticketImageTitle;
	}

	private void SetBgColor()
	{
		if (couponCardData.ticketImageType == "0")
		{
			bg_out.color = lifeTimeBgOut;
			bg_in.color = lifeTimeBgIn;
		}
		else if (couponCardData.ticketImageType == "1")
		{
			bg_out.color = sessionTimeBgOut;
			bg_in.color = sessionTimeBgIn;
		}
		else
		{
			// Any ticketImageType other than "0" or "1" replaces the card's title with the fixed
			// text "Pass" and uses the session colors.
			SetDafultUI();
		}
	}

	private void SetDafultUI()
	{
		typeTitle.text = "Pass";
		bg_out.color = sessionTimeBgOut;
		bg_in.color = sessionTimeBgIn;
	}
}
