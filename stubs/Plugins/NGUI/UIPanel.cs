// Stand-in for NGUI's UIPanel: depth, alpha and the clip region kept as state; nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
	public int depth;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
	float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public Vector4 clipRange { get { return baseClipRegion; } set { baseClipRegion = value; } }

	// A panel without a clip region covers the window.
	public float width { get { return baseClipRegion.z > 0f ? baseClipRegion.z : GetWindowSize().x; } }
	public float height { get { return baseClipRegion.w > 0f ? baseClipRegion.w : GetWindowSize().y; } }

	internal override float RectWidth { get { return width; } }
	internal override void SetRectWidth(float w) { baseClipRegion.z = w; }

	public Vector2 GetWindowSize()
	{
		Vector2 size = new Vector2(Screen.width, Screen.height);
		UIRoot rt = NGUITools.FindInParents<UIRoot>(gameObject);
		if (rt != null) size *= rt.GetPixelSizeAdjustment(Mathf.RoundToInt(size.y));
		return size;
	}
}
