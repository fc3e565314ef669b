/*
 * Static helpers that run iTween scale and move tweens on NGUI objects for popups, pages and
 * banners. Each helper first stops any tween already running on the object, so a new call replaces
 * the old one. PageDownAnimation is the only helper that needs the component instance, because its
 * completion callback is routed to that object, which then hides the page once it has slid away. A
 * PopupAnimationController must therefore have run Start in the scene before PageDownAnimation is
 * called.
 */
using UnityEngine;

public class PopupAnimationController : MonoBehaviour {
	private static PopupAnimationController instance;

	void Start() {
		instance = this;
	}

	public static void PopupAnimation(GameObject obj, float delayTime = 0f) {
		iTween.Stop(obj);
		// Starting from zero scale makes the popup grow from nothing to full size over 0.5
		// seconds, after the optional delay.
		obj.transform.localScale = Vector3.zero;

		iTween.ScaleTo(obj, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "delay", delayTime));
	}

	public static void PageAnimation(GameObject obj, float delayTime = 0f) {
		iTween.Stop(obj);
		obj.SetActive(true);

		Vector3 targetPos = Vector3.zero;
		// Places the page below its target by twice the top position from NGUIScreenSize, keeping
		// x and z. If that returned 400, the page starts at y = -800 and slides up to local zero.
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, -(NGUIScreenSize.GetTopPos(obj) * 2), obj.transform.localPosition.z);

		iTween.MoveTo(obj, iTween.Hash("position", targetPos, "time", 0.6f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true, "delay", delayTime));
	}

	public static void PageUpAnimation(GameObject obj, float delayTime = 0f) {
        iTween.Stop(obj);
        obj.SetActive(true);

        Vector3 targetPos = Vector3.zero;

        // Unlike PageAnimation, the start position is left as it is, so the page rises from
        // wherever it currently sits.
        iTween.MoveTo(obj, iTween.Hash("position", targetPos, "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true, "delay", delayTime));
    }

    public static void PageDownAnimation(GameObject obj, float delayTime = 0f) {
        iTween.Stop(obj);

        // The target is the current y minus twice the top position, so a page at 0 with a top of
        // 400 ends at -800.
        Vector3 targetPos = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - (NGUIScreenSize.GetTopPos(obj) * 2), obj.transform.localPosition.z);
        // iTween calls onPageDownAnimationComplete on the instance's GameObject with obj as its
        // argument, which deactivates the page after it has moved off.
        iTween.MoveTo(obj, iTween.Hash("position", targetPos, "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true, "delay", delayTime, "oncompletetarget", instance.gameObject, "oncomplete", "onPageDownAnimationComplete", "oncompleteparams", obj));
    }

    public static void BannerAnimation(GameObject obj, bool isShow) {
        iTween.Stop(obj);
        Vector3 targetScale;
        
        if (isShow) {
            // Collapsing y to zero before showing makes the banner unfold vertically. Hiding
            // shrinks it from whatever scale it has now.
            obj.transform.localScale = new Vector3(1f, 0f, 1f);
            targetScale = new Vector3(1f, 1f, 1f);
        }
        else {
            targetScale = new Vector3(1f, 0f, 1f);
        }

        iTween.ScaleTo(obj, iTween.Hash("scale", targetScale, "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
    }

    #region ANIMATION CALLBACR_FUNCTION
    private void onPageDownAnimationComplete(GameObject target) {
        target.SetActive(false);
    }
    #endregion
}
