/*
 * Tag chip in the theme detail view. ResetView stores the tag, completion flag and theme color.
 * RefreshView shows the tag name in light gray with the highlight sprite off. StartTagMotion adds
 * the theme-colored highlight and white text, but only for a completed episode.
 */
using UnityEngine;

public class ThemeTagView : BaseView
{
	public ApplyColor onSpriteColor;
	public UILabel tagName;
	public ApplyColor textColor;

	private TagData tagData;
	private bool isCompleteEpisode;
	private DLAColor.PlatformColor themeColor;

	#region Public Func
	public void ResetView(TagData _tagData, bool _isComplete, DLAColor.PlatformColor _color)
	{
		tagData = _tagData;
		isCompleteEpisode = _isComplete;
		themeColor = _color;
	}	

	public override void RefreshView()
	{
		tagName.text = tagData.tag;

		onSpriteColor.gameObject.SetActive(false);
		textColor.ChangeColor(DLAColor.PlatformColor.lightGray);
	}
	
	public override void ShowView()
	{
		gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}

	public TagData GetTagData()
	{
		return tagData;
	}

	public void StartTagMotion()
	{
		if(isCompleteEpisode)
		{
			onSpriteColor.gameObject.SetActive(true);
			onSpriteColor.ChangeColor(themeColor);
			textColor.ChangeColor(DLAColor.PlatformColor.white);
		}
	}
	#endregion
}
