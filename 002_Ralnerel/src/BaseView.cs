using UnityEngine;

public class BaseView : MonoBehaviour
{
	public virtual void ShowView() {}

	public virtual void CloseView() {}

	public virtual void RefreshView() {}
}
