using UnityEngine;

public class NGUIScreenSize
{
	// The screen's top and bottom edges in the UI's units, from its centre.
	public static float top
	{
		get { return ScreenHeight((UIRoot)Object.FindObjectOfType(typeof(UIRoot))) * 0.5f; }
	}

	public static float bottom
	{
		get { return -top; }
	}

	// The screen's top edge in the units of the UI that holds obj.
	public static float GetTopPos(GameObject obj)
	{
		return ScreenHeight(obj.GetComponentInParent<UIRoot>()) * 0.5f;
	}

	private static float ScreenHeight(UIRoot root)
	{
		if (root == null)
		{
			return Screen.height;
		}
		return Screen.height * root.GetPixelSizeAdjustment(Screen.height);
	}
}
