/*
 * Marks which button of a group is selected by switching its selectArray markers, and can show or
 * hide single buttons.
 */
using UnityEngine;

public class RadioButton : MonoBehaviour
{
	public delegate void OnClickCallback(int nIndex);

	public OnClickCallback CallBackSelectButton;

	public GameObject[] buttonArray;
	public GameObject[] selectArray;

	public void SelectRadioButton(int nIndex)
	{
		for (int i = 0; i < selectArray.Length; i++)
		{
			// An in-range index leaves exactly one marker on; any other index turns them all off.
			selectArray[i].SetActive(i == nIndex);
		}
	}

	public void SetButtonActive(int nIndex, bool isActive)
	{
		buttonArray[nIndex].SetActive(isActive);
	}
}
