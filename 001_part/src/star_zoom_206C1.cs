// A star of the free drawing game: selected once the dragged piece reaches it, and it zooms up when selected.
using UnityEngine;

[System.Serializable]
public class star_zoom_206C1 : MonoBehaviour
{
	public float zoomScale = 1.3f;
	private bool isSeleted = false;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (isSeleted) return;
		isSeleted = true;
		transform.localScale = transform.localScale * zoomScale;
	}

	public virtual bool Get_Seleted()
	{
		return isSeleted;
	}
}
