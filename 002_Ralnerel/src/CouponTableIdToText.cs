/*
 * Fills the UILabel or UIInput on the same object with coupon-table text for stringId each time
 * the object is enabled, optionally wrapping it in NGUI underline or strike-through markup.
 */
using UnityEngine;

public class CouponTableIdToText : MonoBehaviour
{
	public string stringId;

	public bool typeUnderline;

	public bool typeMidLine;

	public bool inputUIInput;

	public void OnEnable()
	{
		// The lowercased id is written back to the field, so later enables look up the same key.
		stringId = stringId.ToLower();
		if (PritevioPlatform.GetLocalizeManager() != null)
		{
			string localizedText = PritevioPlatform.GetTableData().GetCouponStringTableController()
				.ReturnId(stringId);
			if (inputUIInput)
			{
				UIInput input = GetComponent<UIInput>();
				if (input != null)
				{
					input.defaultText = localizedText;
				}
				// When it targets an input, only the placeholder text is set, and the label and
				// markup flags are ignored.
				return;
			}
			UILabel label = GetComponent<UILabel>();
			if (label != null)
			{
				label.text = localizedText;
			}
			// Underline takes precedence; when both flags are set the strike-through is never
			// applied. A text "Sale" becomes "[u]Sale[/u]".
			if (typeUnderline)
			{
				localizedText = PritevioPlatform.GetTableData().GetCouponStringTableController()
					.ReturnId(stringId);
				string underlined = localizedText.Insert(localizedText.Length, "[/u]");
				underlined = underlined.Insert(0, "[u]");
				label = GetComponent<UILabel>();
				if (label != null)
				{
					label.text = underlined;
				}
			}
			else if (typeMidLine)
			{
				localizedText = PritevioPlatform.GetTableData().GetCouponStringTableController()
					.ReturnId(stringId);
				string struck = localizedText.Insert(localizedText.Length, "[/s]");
				struck = struck.Insert(0, "[s]");
				label = GetComponent<UILabel>();
				if (label != null)
				{
					label.text = struck;
				}
			}
		}
		else
		{
			// No text is set when the localize manager is null, even though the lookup itself goes
			// through the table data.
			PDebug.Log("PlatformLocalize Null!!");
		}
	}
}
