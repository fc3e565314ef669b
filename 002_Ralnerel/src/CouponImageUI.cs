/*
 * Shows the image area of a coupon card by turning on one entry of imageTypeArr and filling its
 * textures or label from the stored CouponCardData. Setup stores the card and Refresh does the
 * work, so Setup must run first. Refresh hides every entry, then picks a branch. Cards for one app
 * id get an image chosen by skinImageType, with textures loaded from Resources under
 * "Texture/Category/". Cards for other app ids get an app icon sprite. When data or a texture is
 * missing, the default entry at index 9 is switched on.
 */
using UnityEngine;

public class CouponImageUI : MonoBehaviour
{
	private CouponCardData couponCardData;

	public GameObject[] imageTypeArr;

	public UITexture oneEpTexture;

	public UITexture twoEpTexture0;

	public UITexture twoEpTexture1;

	public UITexture oneCaTexture;

	public UITexture twoCaTexture0;

	public UITexture twoCaTexture1;

	public UITexture oneStepTexture;

	public UITexture twoStepTexture0;

	public UITexture twoStepTexture1;

	public UILabel epAllBoxCenterText;

	public UISprite appIcon;

	/// <summary>
	/// Only stores the card; nothing is drawn until Refresh reads it.
	/// </summary>
	public void Setup(CouponCardData cCd)
	{
		couponCardData = cCd;
	}

	public void Refresh()
	{
		// Hiding every entry first stops a reused card from keeping the entry of the card it
		// showed before.
		InitializeUI();
		if (couponCardData.appId == "1000000005")
		{
			if (couponCardData.productData != null)
			{
				// A card flagged defaultType gets the default image even when product data is
				// present.
				if (couponCardData.defaultType)
				{
					SetDefaultUI();
				}
				else
				{
					SetVisibleGob();
				}
			}
			else
			{
				SetDefaultUI();
			}
		}
		else
		{
			AnotherAppCouponUI();
		}
	}

	private void InitializeUI()
	{
		for (int i = 0; i < imageTypeArr.Length; i++)
		{
			imageTypeArr[i].SetActive(value: false);
		}
	}

	private void SetVisibleGob()
	{
		if (couponCardData.skinImageType == "epall")
		{
			// The same center-title label is filled here and in the "obbevoLv" branch, so both
			// entries share it.
			imageTypeArr[0].SetActive(value: true);
			epAllBoxCenterText.text = couponCardData.episodeAllBoxCenterTitleString;
		}
		else if (couponCardData.skinImageType == "ep")
		{
			imageTypeArr[1].SetActive(value: true);
			// The episode entry is switched on before this check, so on fallback both it and the
			// default entry at index 9 end up active.
			if (couponCardData.productData.episodeId.Length == 0)
			{
				SetDefaultUI();
				return;
			}
			// The first episode id picks the file; an id of "12" loads "Texture/Category/12".
			Texture texture = Resources.Load("Texture/Category/" + couponCardData.productData.episodeId[0]) as Texture2D;
			if (texture == null)
			{
				SetDefaultUI();
			}
			else
			{
				oneEpTexture.mainTexture = texture;
			}
		}
		else if (couponCardData.skinImageType == "eps")
		{
			imageTypeArr[2].SetActive(value: true);
			if (couponCardData.productData.episodeId.Length <= 1)
			{
				SetDefaultUI();
				return;
			}
			string[] episodeId = couponCardData.productData.episodeId;
			Texture firstTexture = Resources.Load("Texture/Category/" + episodeId[0]) as Texture2D;
			Texture secondTexture = Resources.Load("Texture/Category/" + episodeId[1]) as Texture2D;
			// The fallback happens only when both loads fail; if just one loads, the other slot is
			// given a null texture.
			if (firstTexture == null && secondTexture == null)
			{
				SetDefaultUI();
				return;
			}
			twoEpTexture0.mainTexture = firstTexture;
			twoEpTexture1.mainTexture = secondTexture;
		}
		else if (couponCardData.skinImageType == "Ca")
		{
			imageTypeArr[3].SetActive(value: true);
			// Same pattern as the episode branches, but keyed on category ids.
			if (couponCardData.productData.categoryId.Length == 0)
			{
				SetDefaultUI();
				return;
			}
			Texture texture = Resources.Load("Texture/Category/" + couponCardData.productData.categoryId[0]) as Texture2D;
			if (texture == null)
			{
				SetDefaultUI();
			}
			else
			{
				oneCaTexture.mainTexture = texture;
			}
		}
		else if (couponCardData.skinImageType == "Cas")
		{
			imageTypeArr[4].SetActive(value: true);
			if (couponCardData.productData.categoryId.Length <= 1)
			{
				SetDefaultUI();
				return;
			}
			string[] categoryId = couponCardData.productData.categoryId;
			Texture firstTexture = Resources.Load("Texture/Category/" + categoryId[0]) as Texture2D;
			Texture secondTexture = Resources.Load("Texture/Category/" + categoryId[1]) as Texture2D;
			if (firstTexture == null && secondTexture == null)
			{
				SetDefaultUI();
				return;
			}
			twoCaTexture0.mainTexture = firstTexture;
			twoCaTexture1.mainTexture = secondTexture;
		}
		else if (couponCardData.skinImageType == "obbevoLv")
		{
			imageTypeArr[5].SetActive(value: true);
			epAllBoxCenterText.text = couponCardData.episodeAllBoxCenterTitleString;
		}
		else if (couponCardData.skinImageType != "step" && couponCardData.skinImageType != "steps" && couponCardData.skinImageType != "pass")
		{
			SetDefaultUI();
		}
	}

	private void AnotherAppCouponUI()
	{
		// Index 8 is switched on even when no sprite matches, so on fallback it stays active
		// alongside the default entry.
		imageTypeArr[8].SetActive(value: true);
		string spriteName = string.Empty;
		if (couponCardData.appId == "1000000003")
		{
			spriteName = "icon_heart_17";
		}
		else if (couponCardData.appId == "1000000004")
		{
			spriteName = "icon_heart_18";
		}
		else if (couponCardData.appId == "1000000005")
		{
			spriteName = "icon_heart_19";
		}
		else if (couponCardData.appId == "1000000001")
		{
			spriteName = "icon_heart_20";
		}
		// An app id that matches none of the listed values leaves the name empty and selects the
		// default entry.
		if (string.IsNullOrEmpty(spriteName))
		{
			SetDefaultUI();
		}
		else
		{
			appIcon.spriteName = spriteName;
		}
	}

	private void SetDefaultUI()
	{
		// Only adds the default entry; it never hides the others, so callers rely on InitializeUI
		// having run first.
		imageTypeArr[9].SetActive(value: true);
	}
}
