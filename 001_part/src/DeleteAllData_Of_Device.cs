/*
 * Shows an on-screen window with a Delete button, which removes stored PlayerPrefs progress
 * entries for a fixed list of prefixes, and a Cancel button, which quits the application. For each
 * prefix, onDelete walks the numbers 100 to 999. For each number it removes the bare key and its
 * Gift and GiftBox variants wherever they exist, adding one to delete_Count per removal.
 * ViewResult then writes that running total into result_GuiText.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class DeleteAllData_Of_Device : MonoBehaviour
{
	public GUIText result_GuiText;

	private string targetEpisodeName;

	/// <summary>
	/// Running total of removed keys. Only Start resets it, so repeated presses keep adding to the
	/// same total.
	/// </summary>
	private int delete_Count;

	public DeleteAllData_Of_Device()
	{
	}

	public virtual void Start()
	{
		delete_Count = 0;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		// The window is 300 by 100 pixels, centred horizontally, with its top edge 50 pixels below
		// the vertical midpoint of the screen.
		global::UnityEngine.GUILayout.BeginArea(new global::UnityEngine.Rect((float)(global::UnityEngine.Screen.width / 2 - 150), (float)(global::UnityEngine.Screen.height / 2 + 50), 300, 100), "선택하세요", GUI.skin.window);
		if (GUI.Button(new global::UnityEngine.Rect(3, 20, 297, 30), "Delete"))
		{
			onDelete("e");
			onDelete("E");
			onDelete("ep");
			onDelete("EP");
			onDelete("eps");
			onDelete("EPS");
			onDelete("eng");
			onDelete("Eng");
			onDelete("ENG");
			ViewResult();
		}
		if (GUI.Button(new global::UnityEngine.Rect(3, 55, 297, 30), "Cancle"))
		{
			Application.Quit();
		}
		global::UnityEngine.GUILayout.EndArea();
	}

	public virtual void onDelete(string ts)
	{
		int number = 0;
		targetEpisodeName = ts.ToString();
		number = 100;
		// Covers 900 numbers per prefix. For example, prefix "ep" gives keys ep100 to ep999, and
		// each is also checked with the Gift and GiftBox suffixes.
		while (number < 1000)
		{
			string chapterKey = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(targetEpisodeName, number);
			string giftKey = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(chapterKey, "Gift");
			string giftBoxKey = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(chapterKey, "GiftBox");
			if (PlayerPrefs.HasKey(chapterKey))
			{
				PlayerPrefs.DeleteKey(chapterKey);
				delete_Count++;
			}
			if (PlayerPrefs.HasKey(giftKey))
			{
				PlayerPrefs.DeleteKey(giftKey);
				delete_Count++;
			}
			if (PlayerPrefs.HasKey(giftBoxKey))
			{
				PlayerPrefs.DeleteKey(giftBoxKey);
				delete_Count++;
			}
			number++;
		}
	}

	public virtual void ViewResult()
	{
		result_GuiText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("총 ", delete_Count), "개의 데이터를 삭제하였습니다.");
	}

	public virtual void Main()
	{
	}
}
