/*
 * Drives one stomping foot that GameController_227C3 clones and starts with StartAction. The body
 * slides 6 units toward -z over timeSpeed seconds while the foot drops with an accelerating ease
 * and the shadow darkens and grows. When the slide ends, iTween calls CompleteAction by name. It
 * plays the impact, shakes the camera, tells the controller the foot landed, lifts the foot and
 * finally destroys the clone.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class DragonFoot_227C3 : MonoBehaviour
{
	public GameController_227C3 gameController;
	public float timeSpeed;
	public GameObject foot;
	public GameObject shadow;
	public Camera cameraCore;
	public GameObject footSound;
	public GameObject footEffect;
	public DragonFoot_227C3()
	{
		timeSpeed = 2f;
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  StartAction()
	{
		shadow.SetActive(true);
		// Only this tween carries the completion callback; the foot, fade and scale tweens share
		// its timeSpeed duration, so they all finish together.
		iTween.MoveBy(transform.gameObject, iTween.Hash("z", -6f, "easeType", "linear", "time", timeSpeed, "oncomplete", "CompleteAction", "oncompletetarget", transform.gameObject));
		iTween.MoveBy(foot.gameObject, iTween.Hash("z", -2.27f, "easeType", "easeInQuart", "time", timeSpeed));
		iTween.FadeTo(shadow.gameObject, iTween.Hash("alpha", 0.8f, "time", timeSpeed));
		iTween.ScaleTo(shadow.gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1.5f), "easeType", "linear", "time", timeSpeed));
	}
	public virtual void  CompleteAction()
	{
		footSound.SetActive(true);
		footEffect.SetActive(true);
		shadow.SetActive(false);
		ShakeCamera();
		gameController.EndFootAction();
		// The lift starts after 0.1 s and takes 0.3 s; its completion is what removes the clone
		// through DestroyMySelf.
		iTween.MoveBy(foot.gameObject, iTween.Hash("z", 3f, "easeType", "linear", "delay", 0.1f, "time", 0.3f, "oncomplete", "DestroyMySelf", "oncompletetarget", transform.gameObject));
	}
	public virtual void  ShakeCamera()
	{
		iTween.ShakeRotation(cameraCore.gameObject, iTween.Hash("amount", new Vector3(0.5f, 0.5f, 0.5f), "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.3f));
	}
	public virtual void  DestroyMySelf()
	{
		Destroy(transform.gameObject);
	}
	public virtual void Main()
	{
	}
}
