/*
 * Lets the user tick one of several gender options. On completion it reports a type code and the
 * option's label text through the callback, then closes.
 */
using System;
using UnityEngine;
public class PopupGenderPicker : PopupUIView
{
	public delegate void ToastPopupDele(string strType, string strLabel);

	public PopupGenderPicker.ToastPopupDele callBackResult;

	private GameObject objSelectobject;

	public GameObject[] objSelectArray;

	private void Start()
	{
	}

	public override void ShowView()
	{
		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	public override void RefreshView()
	{
	}

	public void ResetView(PopupGenderPicker.ToastPopupDele callBack)
	{
		this.callBackResult = null;
		this.callBackResult = callBack;
		this.RefreshView();
	}

	public void OnClickButtonComplete()
	{
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK);
		// With nothing ticked, the popup closes without calling the callback.
		if (this.objSelectobject != null)
		{
			for (int i = 0; i < this.objSelectArray.Length; i++)
			{
                // The position in objSelectArray decides the code: index 0 gives "m" and any other
                // index gives "f".
                if (this.objSelectobject.Equals(this.objSelectArray[i]))
                {
                    // 2021.2 텍스트 바뀔 일이 더는 없으니 그대로 하드코딩. 혹시나 모르니 조치는 해두기
                    string genderTypeStr = i == 0 ? "m" : "f";
                    if (this.callBackResult != null)
                    {
                        this.callBackResult(genderTypeStr, this.objSelectobject.GetComponent<LabelObjectSetUp>().uiLabelObj.text);
                    }
                    break;
                }
			}
		}
		this.CloseView();
	}

	public void OnClickCheckToggleBox(GameObject obj)
	{
		// Only the entry equal to obj is checked and remembered, and every other entry is
		// unchecked, so at most one stays selected.
		for (int i = 0; i < this.objSelectArray.Length; i++)
		{
			if (obj.Equals(this.objSelectArray[i]))
			{
				this.objSelectobject = obj;
				this.objSelectArray[i].GetComponent<CheckBoxComponent>().SelectCheck();
			}
			else
			{
				this.objSelectArray[i].GetComponent<CheckBoxComponent>().DeselectCheck();
			}
		}
	}
}
