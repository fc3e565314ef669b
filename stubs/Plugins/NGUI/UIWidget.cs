// Stand-in for NGUI's UIWidget: size, depth, colour and pivot kept as state; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	internal override float RectWidth { get { return width; } }
	internal override void SetRectWidth(float w) { width = Mathf.RoundToInt(w); }

	/// <summary>
	/// Empty in this stub, so nothing moves; NGUI's MakePixelPerfect rounds the widget's local
	/// position to whole pixels.
	/// </summary>
	public virtual void MakePixelPerfect() { }

	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector2 offset = PivotOffset(pivot);
		box.center = new Vector3((0.5f - offset.x) * width, (0.5f - offset.y) * height, box.center.z);
		box.size = new Vector3(width, height, box.size.z);
	}

	// The pivot's place in the rectangle, (0,0) bottom-left to (1,1) top-right.
	internal static Vector2 PivotOffset(Pivot p)
	{
		float x = (p == Pivot.TopLeft || p == Pivot.Left || p == Pivot.BottomLeft) ? 0f : (p == Pivot.TopRight || p == Pivot.Right || p == Pivot.BottomRight) ? 1f : 0.5f;
		float y = (p == Pivot.BottomLeft || p == Pivot.Bottom || p == Pivot.BottomRight) ? 0f : (p == Pivot.TopLeft || p == Pivot.Top || p == Pivot.TopRight) ? 1f : 0.5f;
		return new Vector2(x, y);
	}
}
