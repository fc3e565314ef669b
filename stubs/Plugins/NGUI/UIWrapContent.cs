// Stand-in for NGUI's UIWrapContent: itemSize cells that wrap as the scroll view moves.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	List<Transform> mChildren = new List<Transform>();

	bool horizontal
	{
		get
		{
			UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
			// Here a missing scroll view, or any movement but Vertical, counts as horizontal;
			// NGUI's UIWrapContent takes its direction only from a Horizontal or Vertical scroll
			// view.
			return sv == null || sv.movement != UIScrollView.Movement.Vertical;
		}
	}

	// As NGUI does on start: the children in their order along the scroll direction, placed and initialised.
	void Start()
	{
		bool h = horizontal;
		mChildren.Clear();
		foreach (Transform t in transform) mChildren.Add(t);
		if (h) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		ResetChildPositions(h);
	}

	public void SortAlphabetically()
	{
		mChildren.Clear();
		foreach (Transform t in transform) mChildren.Add(t);
		mChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		ResetChildPositions(horizontal);
	}

	void ResetChildPositions(bool h)
	{
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = h ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i, h);
		}
	}

	void UpdateItem(Transform item, int index, bool h)
	{
		if (onInitializeItem == null) return;
		int realIndex = h ? Mathf.RoundToInt(item.localPosition.x / itemSize) : Mathf.RoundToInt(item.localPosition.y / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}

	// Items that moved more than half the row away from the panel's centre jump to its other end.
	void LateUpdate()
	{
		// Checked every frame here; NGUI wraps from the panel's onClipMove callback instead.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null || mChildren.Count == 0) return;
		Vector4 cr = panel.baseClipRegion;
		Vector3 center = transform.InverseTransformPoint(panel.transform.TransformPoint(new Vector3(cr.x + panel.clipOffset.x, cr.y + panel.clipOffset.y, 0f)));
		float extents = itemSize * mChildren.Count * 0.5f;
		float ext2 = extents * 2f;
		bool h = horizontal;
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			Vector3 pos = t.localPosition;
			float distance = h ? pos.x - center.x : pos.y - center.y;
			float shift = distance < -extents ? ext2 : (distance > extents ? -ext2 : 0f);
			if (shift == 0f) continue;
			if (h) pos.x += shift; else pos.y += shift;
			int realIndex = Mathf.RoundToInt((h ? pos.x : pos.y) / itemSize);
			if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
			{
				t.localPosition = pos;
				UpdateItem(t, i, h);
			}
		}
	}
}
