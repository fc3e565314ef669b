// Stand-in for NGUI's UIScrollView: ResetPosition lines the content up with the clip by its pivot.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	internal bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
	internal bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	public void ResetPosition()
	{
		Vector2 pv = UIWidget.PivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y);
	}

	// The content's bounds in this object's space, from the widgets under it.
	bool ContentBounds(out Vector2 min, out Vector2 max)
	{
		min = new Vector2(float.MaxValue, float.MaxValue);
		max = new Vector2(float.MinValue, float.MinValue);
		bool any = false;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			Vector3 p = transform.InverseTransformPoint(w.transform.position);
			Vector2 po = UIWidget.PivotOffset(w.pivot);
			float x0 = p.x - po.x * w.width, y0 = p.y - po.y * w.height;
			min = Vector2.Min(min, new Vector2(x0, y0));
			max = Vector2.Max(max, new Vector2(x0 + w.width, y0 + w.height));
			any = true;
		}
		return any;
	}

	void SetDragAmount(float x, float y)
	{
		UIPanel panel = GetComponent<UIPanel>();
		Vector2 min, max;
		if (panel == null || !ContentBounds(out min, out max) || min.x == max.x || min.y == max.y) return;
		Vector4 cr = panel.baseClipRegion;
		Vector2 co = panel.clipOffset;
		float hx = panel.width * 0.5f, hy = panel.height * 0.5f;
		float ox = Mathf.Lerp(min.x + hx, max.x - hx, x);
		float oy = Mathf.Lerp(max.y - hy, min.y + hy, y);
		Vector3 pos = transform.localPosition;
		if (canMoveHorizontally) { pos.x += cr.x + co.x - ox; co.x = ox - cr.x; }
		if (canMoveVertically) { pos.y += cr.y + co.y - oy; co.y = oy - cr.y; }
		transform.localPosition = pos;
		panel.clipOffset = co;
	}
}
