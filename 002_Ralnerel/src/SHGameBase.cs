/*
 * The static input queries share MakeRay. Each query decides whether its touch phase, or the mouse
 * state when no finger is down, happened this frame. If so, MakeRay stores the point in
 * screenPoint and casts a ray through the camera. SetWaitCheckTimeNow arms the idle timer, and
 * CheckWaitTime then plays one random wait scene and disarms it.
 */
using UnityEngine;

/// <summary>
/// Base of the tap-and-drag mini-games: reads the touch (or the mouse) and makes the ray through
/// the game camera, keeps touch on or off, times the idle prompt scenes and plays the scenes.
/// </summary>
public class SHGameBase : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every game and holds the point of the last query that succeeded.
	/// </summary>
	public static Vector3 screenPoint;

	public Camera gameCam;
	public GameObject startScene;
	public GameObject endScene;
	public GameObject[] waitScenes;
	public GameObject[] successScenes;
	public GameObject[] failScenes;
	public GameObject induceEff;
	public GameObject successEff;
	public float waitTime = 10f;

	protected bool isTouchEnable;
	protected bool isDrag;
	/// <summary>
	/// float.MaxValue means disarmed: adding waitTime still rounds to float.MaxValue, which never
	/// falls below Time.time.
	/// </summary>
	protected float waitCheckTime = float.MaxValue;
	protected GameObject hitObj;
	protected RaycastHit hit;
	protected Ray ray;

	public static bool GetTouch(Camera cam, out Ray ray)
	{
		// Only the first finger counts, and touch takes priority over the mouse.
		bool touched = Input.touchCount > 0 ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
		return MakeRay(touched, cam, out ray);
	}

	public static bool GetDrag(Camera cam, out Ray ray)
	{
		// A held finger counts as a drag whether it moves or stays still.
		bool dragged = Input.touchCount > 0 ? Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary : Input.GetMouseButton(0);
		return MakeRay(dragged, cam, out ray);
	}

	public static bool GetTouchRelease(Camera cam, out Ray ray)
	{
		bool released = Input.touchCount > 0 ? Input.GetTouch(0).phase == TouchPhase.Ended : Input.GetMouseButtonUp(0);
		return MakeRay(released, cam, out ray);
	}

	public static bool GetTouchCanceled() { return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Canceled; }

	public static bool GetTouchCanceled(Camera cam, out Ray ray)
	{
		bool canceled = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Canceled;
		return MakeRay(canceled, cam, out ray);
	}

	static bool MakeRay(bool happened, Camera cam, out Ray ray)
	{
		// The out parameter gets a default ray even when nothing happened.
		ray = new Ray();
		if (!happened) return false;
		screenPoint = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
		ray = cam.ScreenPointToRay(screenPoint);
		return true;
	}

	protected void SetIsTouchEnable()
	{
		isTouchEnable = true;
	}

	protected void SetIsTouchDisable()
	{
		isTouchEnable = false;
	}

	protected void SetWaitCheckTimeNow()
	{
		waitCheckTime = Time.time;
	}

	protected void SetWaitCheckTimeFloatMax()
	{
		waitCheckTime = float.MaxValue;
	}

	protected void CheckWaitTime()
	{
		// Example: armed at time 5 with waitTime 10, it fires on the first frame after 15.
		if (waitCheckTime + waitTime < Time.time)
		{
			// Disarmed first, so the prompt plays once until something re-arms the timer.
			SetWaitCheckTimeFloatMax();

			PlayRandomScene(waitScenes);
		}
	}

	protected void OnInduceEff()
	{
		induceEff.SetActive(true);
	}

	protected void OffInduceEff()
	{
		induceEff.SetActive(false);
	}

	protected void StopScene(GameObject[] scenes)
	{
		foreach (GameObject scene in scenes)
		{
			StopScene(scene);
		}
	}

	protected void StopScene(GameObject scene)
	{
		// Inactive scenes are skipped; an active one must carry a CutsceneMgr or the next line
		// throws.
		if (!scene.activeSelf) return;

		foreach (CutsceneStep step in scene.GetComponent<CutsceneMgr>().steps)
		{
			if (step.actor) step.actor.audio.Stop();
		}

		// DontRequireReceiver avoids an error when nothing on the scene handles EndCutscene.
		scene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
	}

	protected void PlayRandomScene(GameObject[] scenes)
	{
		// The integer upper bound is exclusive, giving 0 to Length - 1; an empty array makes the
		// index 0 out of range.
		scenes[Random.Range(0, scenes.Length)].SetActive(true);
	}
}
