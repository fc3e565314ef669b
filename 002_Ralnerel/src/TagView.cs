/*
 * Shows one tag label in a cloud slot, colored by tag type and by the tag's position in its data
 * list, and opens a play popup for the tag's episode when tapped. TagCloud writes the label text
 * and calls ResetView, Clear and the repositioning.
 */
using UnityEngine;
using System.Collections;

public class TagView : BaseView {
	
	public ApplyColor tagColor;
	public UILabel tagLabel;
	
	private int index;
	private TagData tagData;
	
	public void ResetView(int index, TagData tagData) {
		this.index = index;
		this.tagData = tagData;
		
		ChangeTagColor();
	}
	
	public override void ShowView() {
		this.gameObject.SetActive(true);
	}
	
	public override void CloseView() {
		this.gameObject.SetActive(false);
	}
	
	public void Clear() {
		tagLabel.text = string.Empty;
	}
	
	private void ChangeTagColor() {
		// Each tag type has three shades, for position 0, positions 1 to 4 and positions 5 to 14;
		// from position 15 on, the color set before stays.
		if(tagData.tagType == TagType.stuff)
		{
			if(index < 1)	//index 0
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.blue2);
			}
			else if(index >= 1 && index <= 4)	//index 1~4
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.blue3);
			}
			else if(index > 4 && index < 15)	//index 5~14
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.blue4);
			}
		}
		else if(tagData.tagType == TagType.game)
		{
			if(index < 1)	//index 0
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.orange2);
			}
			else if(index >= 1 && index <= 4)	//index 1~4
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.orange3);
			}
			if(index > 4 && index < 15)	//index 5~14
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.orange4);
			}
		}
		else if(tagData.tagType == TagType.activity)
		{
			if(index < 1)	//index 0
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.pink2);
			}
			else if(index >= 1 && index <= 4)	//index 1~4
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.pink3);
			}
			else if(index > 4 && index < 15)	//index 5~14
			{
				tagColor.ChangeColor(DLAColor.PlatformColor.pink4);
			}
		}
	}
	
	public UILabel GetTagLabel() {
		return tagLabel;
	}
	
	public void RePositionLabel() {
		// Unity cannot start a coroutine on an inactive object, so hidden slots are skipped.
		if(!this.gameObject.activeSelf)
			return;
		
		StartCoroutine(WaitReposition());
	}
	
	private IEnumerator WaitReposition() {
		tagLabel.ResetAnchors();
		// The anchors are reset first, and the collider is resized 0.01 seconds later.
		yield return new WaitForSeconds(0.01f);
		tagLabel.ResizeCollider();
	}
	
	public void OnClick() {
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POPUP);
		PopupGotoPlay popup = (PopupGotoPlay)PritevioPlatform.GetPopupManager().GetPopupController().Show(DLAPopup.PopupName.Popup_GotoPlay.ToString());
		// Passes the tag's list position, episode id and tag text to the popup.
		popup.ResetView(GotoPlayType.RANKTAG_EPISODE, index, tagData.episodeId, tagData.tag);
	}
}
