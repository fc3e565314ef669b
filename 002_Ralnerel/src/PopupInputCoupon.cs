/*
 * Drives the coupon-code entry popup. It formats the typed code into dash-separated groups of
 * four, uppercases it, checks that it is 16 letters or digits, and posts it for use.
 * GetInputBoxText handles each edit by uppercasing, adding dashes and regrouping once 16
 * characters are present. SubmitInputText reformats the code, validates it and enables or disables
 * the OK button. A successful use runs the same request chain as the coupon info popup. It ends
 * with an alert that rebuilds the coupon page and closes this popup.
 */
using System;
using System.Text.RegularExpressions;
using Ralnerel;
using UnityEngine;

public class PopupInputCoupon : RalnerelPopupUIView
{
	public UIInput inputCouponNumber;

	public UISprite inputBox;

	public UILabel inputLabel;

	public ButtonComponent btnOk;

	/// <summary>
	/// Result of the last CheckStrValue, and the flag that decides the OK button state and the
	/// field color.
	/// </summary>
	public bool checkCouponNumber;

	/// <summary>
	/// Cursor position after the previous edit. AddSeparator adds dashes only when the cursor has
	/// moved forward from it.
	/// </summary>
	public int oldCursorPosition;

	/// <summary>
	/// Together with test0, this limits auto-uppercasing to forward typing. test0 turns off when
	/// the cursor fails to advance past this mark, and turns back on when the field is emptied or
	/// reaches 16 characters.
	/// </summary>
	public int saveCursorPosition;

	public string realCouponValue = string.Empty;

	public string spectorCheckCopyStr = string.Empty;

	public bool test0 = true;

	private Color32 black = new Color32(0, 0, 0, byte.MaxValue);

	private Color32 red = new Color32(236, 90, 41, byte.MaxValue);

	private Color32 gray = new Color32(172, 172, 172, byte.MaxValue);

	public override void ShowView()
	{
		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	/// <summary>
	/// Clears the text and all tracking state, and keeps OK disabled until a valid code is
	/// submitted.
	/// </summary>
	public override void RefreshView()
	{
		inputCouponNumber.value = string.Empty;
		realCouponValue = string.Empty;
		spectorCheckCopyStr = string.Empty;
		oldCursorPosition = 0;
		saveCursorPosition = 0;
		test0 = true;
		btnOk.ButtonDisable();
	}

	public void GetInputBoxText()
	{
		// Each edit restores the normal colors that InputBoxColorChange(false) may have turned
		// red.
		inputCouponNumber.activeTextColor = black;
		inputLabel.color = black;
		inputBox.color = gray;
		int cursorPosition = inputCouponNumber.cursorPosition;
		if (inputCouponNumber.value == string.Empty)
		{
			test0 = true;
		}
		else if (saveCursorPosition < cursorPosition)
		{
			if (test0)
			{
				inputCouponNumber.value = inputCouponNumber.value.ToUpper();
				saveCursorPosition = cursorPosition;
			}
		}
		else
		{
			// Moving the cursor back, or not past the saved mark, stops uppercasing until test0 is
			// set again.
			test0 = false;
		}
		AddSeparator(cursorPosition);
		CheckSeparator();
	}

	public void SubmitInputText()
	{
		test0 = false;
		saveCursorPosition = 0;
		inputCouponNumber.value = inputCouponNumber.value.ToUpper();
		InsertSeparator();
		CheckStrValue();
		CheckLoginButton();
	}

	private void ShowAnimation()
	{
		base.transform.localPosition = Vector3.zero;
		if (PritevioPlatform.GetAppManager().IsPlatformScene())
		{
			PopupAnimationController.PageAnimation(base.gameObject, 0f);
		}
	}

	private void CheckLoginButton()
	{
		if (checkCouponNumber)
		{
			btnOk.ButtonEnable();
		}
		else
		{
			btnOk.ButtonDisable();
		}
		InputBoxColorChange(checkCouponNumber);
	}

	public void InputBoxColorChange(bool value)
	{
		if (value)
		{
			inputLabel.color = black;
			inputBox.color = gray;
		}
		else
		{
			inputCouponNumber.activeTextColor = red;
			inputLabel.color = red;
			inputBox.color = red;
		}
	}

	private bool IsCheckCouponNumber(string number)
	{
		if (string.IsNullOrEmpty(number))
		{
			return false;
		}
		// Accepts a string whose first 16 characters are all digits or uppercase letters.
		// RemoveSeparator has already uppercased the input and removed spaces and dashes.
		Regex regex = new Regex("^[0-9A-Z]{16}");
		return regex.IsMatch(number);
	}

	private void AddSeparator(int currentCursorPosition)
	{
		// When typing forward, the checks run in order, so "ABCD" becomes "ABCD-" with length 5
		// and skips the later checks. Typing on to "ABCD-EFGH" then gives "ABCD-EFGH-".
		if (oldCursorPosition < currentCursorPosition)
		{
			if (inputCouponNumber.value.Length == 4)
			{
				inputCouponNumber.value += "-";
			}
			if (inputCouponNumber.value.Length == 9)
			{
				inputCouponNumber.value += "-";
			}
			if (inputCouponNumber.value.Length == 14)
			{
				inputCouponNumber.value += "-";
			}
		}
		oldCursorPosition = currentCursorPosition;
	}

	private void CheckSeparator()
	{
		string text = inputCouponNumber.value.Replace("-", string.Empty);
		// Once 16 non-dash characters are present, the whole value is regrouped and the uppercase
		// tracking resets.
		if (text.Length == 16)
		{
			saveCursorPosition = 0;
			test0 = true;
			InsertSeparator();
		}
	}

	private void InsertSeparator()
	{
		inputCouponNumber.value = inputCouponNumber.value.Replace("-", string.Empty);
		// groupCount is the length divided by 4, rounded up. Ten characters give 3 groups, so
		// dashes are inserted at positions 4 and 9, producing "ABCD-EFGH-IJ". Sixteen characters
		// give dashes at 4, 9 and 14.
		int groupCount = inputCouponNumber.value.Length / 4;
		int remainder = inputCouponNumber.value.Length % 4;
		if (remainder != 0)
		{
			groupCount++;
		}
		string text = inputCouponNumber.value;
		for (int i = 1; i < groupCount; i++)
		{
			text = text.Insert(i * 4 + i - 1, "-");
		}
		inputCouponNumber.value = text.ToUpper();
	}

	private void CheckStrValue()
	{
		realCouponValue = RemoveSeparator();
		checkCouponNumber = IsCheckCouponNumber(realCouponValue);
	}

	public string RemoveSeparator()
	{
		string text = inputCouponNumber.value;
		text = text.Trim();
		text = text.Replace(" ", string.Empty);
		text = text.Replace("-", string.Empty);
		text = text.ToUpper();
		return text;
	}

	public void OnClickUseCoupon()
	{
		Debug.Log("OnClickUseCoupon");
		// realCouponValue is refreshed from the field here, so it holds the value currently shown.
		CheckStrValue();
		if (!checkCouponNumber)
		{
			CheckLoginButton();
			return;
		}
		ApiRequestCouponUse request = new ApiRequestCouponUse(realCouponValue, ApiRequestCouponUseCallBack);
		PritevioPlatform.PostRequest(request);
	}

	private void ApiRequestCouponUseCallBack(ApiResultData aRd)
	{
		CouponUseResultData couponUseResultData = aRd as CouponUseResultData;
		if (couponUseResultData.Success())
		{
			// On success the same three-step chain as the coupon info popup runs. Any failure
			// after the use clears the popup manager.
			ApiRequestPurchaseHistory request = new ApiRequestPurchaseHistory(ApiRequestPurchaseHistoryCallBack);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			string title = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_alert_notuse");
			string submit = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_btn_confirm");
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, submit, CallBackFunc).PreventEasyClose();
		}
	}

	private void CallBackFunc()
	{
	}

	private void ApiRequestPurchaseHistoryCallBack(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			ApiRequestEpisodePermissionList request = new ApiRequestEpisodePermissionList(ApiRequestEpisodePermissionListCallBack, false);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			Debug.Log("쿠폰사용성공, ApiRequestPurchaseHistoryCallBack 실패");
			PritevioPlatform.GetRalnerelPopupManager().Clear();
		}
	}

	private void ApiRequestEpisodePermissionListCallBack(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			ApiRequestMyCouponList request = new ApiRequestMyCouponList(ApiRequestMyCouponListCallBack);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			Debug.Log("쿠폰사용성공, ApiRequestEpisodePermissionListCallBack 실패");
			PritevioPlatform.GetRalnerelPopupManager().Clear();
		}
	}

	private void ApiRequestMyCouponListCallBack(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			Messenger.Broadcast("OnChangeShopValue");
			CouponStringTableController couponStringTableController = PritevioPlatform.GetTableData().GetCouponStringTableController();
			string title = couponStringTableController.ReturnId("C_alert_enrollfinish");
			string submit = couponStringTableController.ReturnId("C_btn_confirm");
			// The alert cannot be closed easily, so the page refresh and the close happen through
			// AlertPopupCallbackNomal when the user confirms.
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, submit, AlertPopupCallbackNomal).PreventEasyClose();
		}
		else
		{
			Debug.Log("쿠폰사용성공, ApiRequestMyCouponListCallBack 실패");
			PritevioPlatform.GetRalnerelPopupManager().Clear();
		}
	}

	private void AlertPopupCallbackNomal()
	{
		// Rebuilds the coupon page from the refreshed list before closing this popup.
		PageCoupon pageCoupon = PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Get("Popup_Page_Coupon") as PageCoupon;
		pageCoupon.Setup();
		pageCoupon.RefreshView();
		CloseView();
	}
}
