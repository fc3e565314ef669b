using UnityEngine;

/// <summary>
/// Chooses which coupon image slot to show from the app id, product data and skinImageType.
/// </summary>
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

	public void Setup(CouponCardData cCd)
	{
		couponCardData = cCd;
	}

	public void Refresh()
	{
		// All slots are turned off first so only the slot chosen on this pass is visible.
		InitializeUI();
		// Only this app id takes the skin image path; every other app gets an app icon card.
		if (couponCardData.appId == "1000000005")
		{
			if (couponCardData.productData != null)
			{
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
			imageTypeArr[0].SetActive(value: true);
			epAllBoxCenterText.text = couponCardData.episodeAllBoxCenterTitleString;
		}
		else if (couponCardData.skinImageType == "ep")
		{
			imageTypeArr[1].SetActive(value: true);
			// The type slot is already active when SetDefaultUI runs, so both the type slot and
			// default slot 9 end up visible.
			if (couponCardData.productData.episodeId.Length == 0)
			{
				SetDefaultUI();
				return;
			}
			string text = couponCardData.productData.episodeId[0];
			Texture texture = Resources.Load("Texture/Category/" + text) as Texture2D;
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
			Texture texture2 = Resources.Load("Texture/Category/" + episodeId[0]) as Texture2D;
			Texture texture3 = Resources.Load("Texture/Category/" + episodeId[1]) as Texture2D;
			// The two-image card falls back to default only when both textures are missing. One
			// missing texture leaves its slot empty.
			if (texture2 == null && texture3 == null)
			{
				SetDefaultUI();
				return;
			}
			twoEpTexture0.mainTexture = texture2;
			twoEpTexture1.mainTexture = texture3;
		}
		else if (couponCardData.skinImageType == "Ca")
		{
			imageTypeArr[3].SetActive(value: true);
			if (couponCardData.productData.categoryId.Length == 0)
			{
				SetDefaultUI();
				return;
			}
			string text2 = couponCardData.productData.categoryId[0];
			Texture texture4 = Resources.Load("Texture/Category/" + text2) as Texture2D;
			if (texture4 == null)
			{
				SetDefaultUI();
			}
			else
			{
				oneCaTexture.mainTexture = texture4;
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
			Texture texture5 = Resources.Load("Texture/Category/" + categoryId[0]) as Texture2D;
			Texture texture6 = Resources.Load("Texture/Category/" + categoryId[1]) as Texture2D;
			if (texture5 == null && texture6 == null)
			{
				SetDefaultUI();
				return;
			}
			twoCaTexture0.mainTexture = texture5;
			twoCaTexture1.mainTexture = texture6;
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
		// Slot 8 is the other-app card. An id not listed below adds default slot 9 on top of it.
		imageTypeArr[8].SetActive(value: true);
		string text = string.Empty;
		if (couponCardData.appId == "1000000003")
		{
			text = "icon_heart_17";
		}
		else if (couponCardData.appId == "1000000004")
		{
			text = "icon_heart_18";
		}
		else if (couponCardData.appId == "1000000005")
		{
			text = "icon_heart_19";
		}
		else if (couponCardData.appId == "1000000001")
		{
			text = "icon_heart_20";
		}
		if (string.IsNullOrEmpty(text))
		{
			SetDefaultUI();
		}
		else
		{
			appIcon.spriteName = text;
		}
	}

	private void SetDefaultUI()
	{
		// Slot 9 is the default image; the array must have at least 10 entries.
		imageTypeArr[9].SetActive(value: true);
	}
}
