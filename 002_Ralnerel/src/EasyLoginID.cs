/*
 * A row in the saved-login list. ResetView stores the ID and redraws. RefreshView writes the ID to
 * the label and restores the unselected colors. SelectCheck gives every color component the
 * highlighted pair.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
public class EasyLoginID : MainView
{
	[SerializeField]
	private UILabel labelLoginID;

	[SerializeField]
	private RalnerelColorComponent[] colorArray;

	private string strLoginID = string.Empty;

	public override void RefreshView()
	{
		this.labelLoginID.text = this.strLoginID;
		// Any redraw clears the highlight, so a row stays selected only until its next refresh.
		this.DeSelectCheck();
	}

	public void ResetView(string strID)
	{
		this.strLoginID = strID;
		this.RefreshView();
	}

	public void SelectCheck()
	{
		for (int i = 0; i < this.colorArray.Length; i++)
		{
			this.colorArray[i].ChangeColor(DLAColor.PlatformColor.darkGray4, OBBEVOColor.PlatformColor.easyLogin);
		}
	}

	public void DeSelectCheck()
	{
		for (int i = 0; i < this.colorArray.Length; i++)
		{
			this.colorArray[i].ChangeColor(DLAColor.PlatformColor.lightGray2, OBBEVOColor.PlatformColor.normal);
		}
	}

	public string GetLoginID()
	{
		return this.strLoginID;
	}
}
