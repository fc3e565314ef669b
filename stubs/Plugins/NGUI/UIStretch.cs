// Stand-in for NGUI's UIStretch: the widget takes the size of its container (or of the window).
using UnityEngine;

public class UIStretch : MonoBehaviour
{
	public enum Style { None, Horizontal, Vertical, Both }

	public Style style = Style.None;
	public GameObject container;

	void Update()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget == null || style == Style.None) return;
		Vector2 size;
		UIWidget cw = container != null ? container.GetComponent<UIWidget>() : null;
		UIPanel cp = container != null ? container.GetComponent<UIPanel>() : null;
		if (cw != null) size = new Vector2(cw.width, cw.height);
		else if (cp != null) size = new Vector2(cp.width, cp.height);
		else
		{
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			size = panel != null ? panel.GetWindowSize() : new Vector2(Screen.width, Screen.height);
		}
		if (style == Style.Horizontal || style == Style.Both) widget.width = Mathf.RoundToInt(size.x);
		if (style == Style.Vertical || style == Style.Both) widget.height = Mathf.RoundToInt(size.y);
	}
}
