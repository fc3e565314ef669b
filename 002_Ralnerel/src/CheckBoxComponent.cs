/*
 * Tracks whether a check box is ticked and mirrors that by showing or hiding checkObj. Every
 * setter goes through ChangeCheckBox(bool).
 */
using UnityEngine;

public class CheckBoxComponent : MonoBehaviour
{
	public GameObject checkObj;

	private bool isChecked = false;

	public void SelectCheck()
	{
		ChangeCheckBox(true);
	}

	public void DeselectCheck()
	{
		ChangeCheckBox(false);
	}

	public void ChangeCheckBox()
	{
		ChangeCheckBox(!isChecked);
	}

	public void ChangeCheckBox(bool check)
	{
		isChecked = check;
		checkObj.SetActive(check);
	}

	public bool GetIsChecked()
	{
		return isChecked;
	}
}
