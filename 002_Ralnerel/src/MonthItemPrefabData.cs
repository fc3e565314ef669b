/*
 * Stores one picker item's number and shows it as the item's label text.
 */
using UnityEngine;

public class MonthItemPrefabData : MonoBehaviour
{
	public int number;

	public UILabel numberTargetText;

	public void SetNumberTargetText(int mNum)
	{
		number = mNum;
		numberTargetText.text = number.ToString();
	}
}
