/*
 * Shows a window with an Input button that seeds PlayerPrefs with test progress and a Cancel
 * button that quits. For the prefixes ep and eps, onInput writes 3330 to keys numbered 200 to 299,
 * counting each write. ViewResult then shows the running count in result_GuiText.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class d : MonoBehaviour
{
	public GUIText result_GuiText;

	private string targetEpisodeName;

	private int input_Count;

	public d()
	{
	}

	public virtual void Start()
	{
		input_Count = 0;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		global::UnityEngine.GUILayout.BeginArea(new global::UnityEngine.Rect((float)(global::UnityEngine.Screen.width / 2 - 150), (float)(global::UnityEngine.Screen.height / 2 + 50), 300, 100), "선택하세요", GUI.skin.window);
		if (GUI.Button(new global::UnityEngine.Rect(3, 20, 297, 30), "Input"))
		{
			onInput("ep");
			onInput("eps");
			ViewResult();
		}
		if (GUI.Button(new global::UnityEngine.Rect(3, 55, 297, 30), "Cancle"))
		{
			Application.Quit();
		}
		global::UnityEngine.GUILayout.EndArea();
	}

	public virtual void onInput(string ts)
	{
		int episodeNumber = 0;
		targetEpisodeName = ts.ToString();
		episodeNumber = 200;
		// Each call writes 100 keys, so one press adds 200 to input_Count.
		while (episodeNumber < 300)
		{
			string key = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(targetEpisodeName, episodeNumber);
			// dataManager.GetChapterData decodes 3330 as chapter counts 3, 3 and 3. Any existing
			// value under the key is overwritten.
			PlayerPrefs.SetInt(key, 3330);
			input_Count++;
			episodeNumber++;
		}
	}

	public virtual void ViewResult()
	{
		result_GuiText.text = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("총 ", input_Count), "개의 데이터를 추가 하였습니다.");
	}

	public virtual void Main()
	{
	}
}
