/*
 * Shows or hides the special decoration layer of a coupon card, based on the card's specialCode. A
 * null, empty or "none" code hides the whole object. A code that is not exactly three characters
 * gets the default textures. Otherwise each character picks the texture for the decoration slot
 * with the same index.
 */
using UnityEngine;

public class CouponSpecialUI : MonoBehaviour
{
	private CouponCardData couponCardData;

	public UITexture[] decoArr;

	public Texture[] defaultDecoArr;

	public void Setup(CouponCardData cCd)
	{
		couponCardData = cCd;
	}

	public void Refresh()
	{
		SetSpecialUI();
	}

	private void SetSpecialUI()
	{
		base.gameObject.SetActive(value: true);
		if (string.IsNullOrEmpty(couponCardData.specialCode))
		{
			SetDefaultUI();
			return;
		}
		if (couponCardData.specialCode == "none")
		{
			SetDefaultUI();
			return;
		}
		// For code "102", slot 0 loads "Texture/Coupon/cou_type_special_0_1", slot 1 is cleared
		// because its character is '0', and slot 2 loads "..._2_2".
		if (couponCardData.specialCode.Length != 3)
		{
			SetDefaultSpecialUI();
			return;
		}
		for (int i = 0; i < decoArr.Length; i++)
		{
			if (couponCardData.specialCode[i] == '0')
			{
				decoArr[i].mainTexture = null;
				continue;
			}
			Texture texture = Resources.Load("Texture/Coupon/cou_type_special_" + i + "_" + couponCardData.specialCode[i]) as Texture2D;
			if (texture != null)
			{
				decoArr[i].mainTexture = texture;
			}
			else
			{
				// A failed load resets all slots to the defaults, but the loop goes on, so later
				// slots can still overwrite them.
				SetDefaultSpecialUI();
			}
		}
	}

	private void SetDefaultUI()
	{
		base.gameObject.SetActive(value: false);
	}

	private void SetDefaultSpecialUI()
	{
		// Copies defaultDecoArr into decoArr slot by slot, so decoArr needs at least as many
		// entries.
		for (int i = 0; i < defaultDecoArr.Length; i++)
		{
			decoArr[i].mainTexture = defaultDecoArr[i];
		}
	}
}
