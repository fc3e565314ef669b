/*
 * Base view that is shown and closed by toggling its GameObject; ResetView is an empty hook for
 * subclasses.
 */
using UnityEngine;

public class MainView : BaseView {

    public override void ShowView()
    {
        gameObject.SetActive(true);
    }

    public override void CloseView()
    {
        gameObject.SetActive(false);
    }

    public virtual void ResetView() {}
}
