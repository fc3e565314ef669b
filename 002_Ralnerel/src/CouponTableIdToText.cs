using UnityEngine;

public class CouponTableIdToText : MonoBehaviour
{
	public string stringId;

	public bool typeUnderline;

	public bool typeMidLine;

	public bool inputUIInput;

	public void OnEnable()
	{
		// Ids are lowercased before lookup, so table keys must be lowercase.
		stringId = stringId.ToLower();
		if (PritevioPlatform.GetLocalizeManager() != null)
		{
			string text = PritevioPlatform.GetTableData().GetCouponStringTableController()
				.ReturnId(stringId);
			if (inputUIInput)
			{
				UIInput component = GetComponent<UIInput>();
				if (component != null)
				{
					component.defaultText = text;
				}
				// An input field gets only placeholder text; the underline and strike styles are
				// not applied.
				return;
			}
			UILabel component2 = GetComponent<UILabel>();
			if (component2 != null)
			{
				component2.text = text;
			}
			if (typeUnderline)
			{
				text = PritevioPlatform.GetTableData().GetCouponStringTableController()
					.ReturnId(stringId);
				int length = text.Length;
				// Wraps the text in NGUI underline tags; underline wins when both flags are set.
				string text2 = text.Insert(length, "[/u]");
				text2 = text2.Insert(0, "[u]");
				component2 = GetComponent<UILabel>();
				if (component2 != null)
				{
					component2.text = text2;
				}
			}
			else if (typeMidLine)
			{
				text = PritevioPlatform.GetTableData().GetCouponStringTableController()
					.ReturnId(stringId);
				int length2 = text.Length;
				// NGUI strike-through tags around the text.
				string text3 = text.Insert(length2, "[/s]");
				text3 = text3.Insert(0, "[s]");
				component2 = GetComponent<UILabel>();
				if (component2 != null)
				{
					component2.text = text3;
				}
			}
		}
		else
		{
			PDebug.Log("PlatformLocalize Null!!");
		}
	}
}
