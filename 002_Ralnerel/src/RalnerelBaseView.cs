/*
 * A base view whose show, close and refresh do nothing until overridden.
 */
using UnityEngine;

public class RalnerelBaseView : MonoBehaviour
{
	public virtual void ShowView() {}

	public virtual void CloseView() {}

	public virtual void RefreshView() {}
}
