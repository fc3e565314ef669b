/*
 * Switches a label between a resting style (default size, light gray) and a highlighted style
 * (change size, vivid red); both sizes start at 50.
 */
using UnityEngine;

public class LabelObjectSetUp : MonoBehaviour
{
	public UILabel uiLabelObj;
	public int nDefaultFontSize = 50;

	public int nChangeFontSize = 50;

	private void Start()
	{
	}

	public void ResetLabelObject()
	{
		this.uiLabelObj.fontSize = this.nDefaultFontSize;
		this.uiLabelObj.color = DLAColor.lightGray2;
	}

	public void ChangeLabelObject()
	{
		this.uiLabelObj.fontSize = this.nChangeFontSize;
		this.uiLabelObj.color = DLAColor.vividRed;
	}
}
