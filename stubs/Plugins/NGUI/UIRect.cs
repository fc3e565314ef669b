// Stand-in for NGUI's UIRect: the anchors shared by widgets and panels.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();

	public abstract float alpha { get; set; }

	internal abstract float RectWidth { get; }
	internal abstract void SetRectWidth(float width);

	// Horizontal anchors: the width follows the anchors' target (a widget or a panel).
	public void ResetAnchors()
	{
		if (leftAnchor.target == null || rightAnchor.target == null) return;
		UIRect left = leftAnchor.target.GetComponent<UIRect>();
		UIRect right = rightAnchor.target.GetComponent<UIRect>();
		if (left == null || right == null) return;
		float l = left.RectWidth * leftAnchor.relative + leftAnchor.absolute;
		float r = right.RectWidth * rightAnchor.relative + rightAnchor.absolute;
		SetRectWidth(r - l);
	}

	protected virtual void Update() { ResetAnchors(); }
}
