// Stand-in for NGUI's UIInput: keeps its value and cursor and runs its change and submit delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	static UIInput current;

	public string defaultText = "";
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	string mValue = "";
	int mCursor;

	public string value
	{
		get { return mValue; }
		set
		{
			if (value == null) value = "";
			if (mValue == value) return;
			mValue = value;
			mCursor = value.Length;
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	public int cursorPosition
	{
		get { return mCursor; }
		set { mCursor = Mathf.Clamp(value, 0, mValue.Length); }
	}

	public void Submit()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = null; }
	}
}
