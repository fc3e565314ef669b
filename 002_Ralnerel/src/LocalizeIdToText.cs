/*
 * Each time the component is enabled, it looks up the lowercased stringId in the platform's
 * LocalizeManager. The resulting text goes into a UIInput's default text, or into a UILabel,
 * optionally wrapped in underline or strikethrough markup. Underline wins when both flags are set.
 */
using UnityEngine;

public class LocalizeIdToText : MonoBehaviour {

    public string stringId;
    public bool typeUnderline = false;
	public bool typeMidLine = false;
	public bool inputUIInput = false;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void OnEnable () 
	{
		// Lowercases the stored field itself, so later enables look up the same id.
		stringId = stringId.ToLower();

		if(PritevioPlatform.GetLocalizeManager()!= null)
		{
			string localStr = PritevioPlatform.GetLocalizeManager().ReturnId(stringId);
			
			// In input mode the underline and strikethrough flags are ignored.
			if(inputUIInput == true)
			{
				UIInput inputLabel = GetComponent<UIInput>();
				if(inputLabel != null)
					inputLabel.defaultText = localStr;
			}
			else
			{
				UILabel label = GetComponent<UILabel>();
				
				if(label != null)
				{
					label.text  = localStr;
				}
				
				if(typeUnderline == true)
				{
					localStr = PritevioPlatform.GetLocalizeManager().ReturnId(stringId); 
					int textLength = localStr.Length;
					// Example: "Buy" becomes "[u]Buy[/u]"; the closing tag is appended at the end
					// first, then the opening tag is inserted at index 0.
					string localStr2 = localStr.Insert(textLength,"[/u]");
					localStr2 = localStr2.Insert(0,"[u]");
					
					label = GetComponent<UILabel>();
					
					if(label != null)
					{
						label.text = localStr2;
					}
				}
				else if(typeMidLine == true)
				{
					localStr = PritevioPlatform.GetLocalizeManager().ReturnId(stringId); 
					int textLength = localStr.Length;
					// Same wrapping as above with the [s] tags, e.g. "Sale" becomes "[s]Sale[/s]".
					string localStr2 = localStr.Insert(textLength,"[/s]");
					localStr2 = localStr2.Insert(0,"[s]");
					
					label = GetComponent<UILabel>();
					
					if(label != null)
					{
						label.text = localStr2;
					}
				}
			}
		}
		else
		{
			PDebug.Log("PlatformLocalize Null!!");
		}
	}
}
