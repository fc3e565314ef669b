/*
 * Handles a press-and-release choice among objects tagged Player, CollisionBox, UFO and AppMgr.
 * Pressing one enlarges it. Releasing fires the action for its tag and can store the choice in
 * PlayerPrefs under saveName. Input is read only while bStart is set, which ClickEnable and
 * ClickDisable toggle. After waitTime seconds without a valid press, an idle timer shows a guide
 * hand and makes allObj twinkle.
 */
using System;
using UnityEngine;

[Serializable]
public class touchManager_s105c0 : MonoBehaviour
{
		private RaycastHit hit;
		private Ray ray;
		private GameObject hitGameObject;
		private Vector3 hitOriginScale;
		public Camera cam;
		public bool bStart;
		public bool bSaveData;
		public float waitTime = 5;
		private float limitTime;
		public GameObject[] allObj;
		public GameObject startAction, successAction, failAction, choiceAction1, choiceAction2, waitAction, guideHand;
		public AudioSource failSE;
		public string saveName;

		public virtual void OnEnable ()
		{
				// Every enable restarts the idle countdown and fires startAction if one is set.
				limitTime = waitTime;
				if (startAction != null)
						startAction.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		}

		public virtual void Update ()
		{
				if (bStart) {
						ClickCheck ();

						limitTime -= Time.deltaTime;
						if (limitTime < 0) {
								if (guideHand != null)
										guideHand.SetActive (true);
								for (int i = 0; i < allObj.Length; i++)
										allObj [i].SendMessage ("TwinkleStart", SendMessageOptions.DontRequireReceiver);
								if (waitAction != null)
										waitAction.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
								// After the hint fires, the timer starts over, so the hint repeats
								// every waitTime seconds until a valid press.
								limitTime = waitTime;
						}
				}
		}

		public virtual void ClickCheck ()
		{
				ray = cam.ScreenPointToRay (Input.mousePosition);
				// A press that hits nothing does nothing. A press on an object with any other tag
				// plays failSE, if set.
				if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit, 100)) {
						if (hit.transform.gameObject.tag == "Player" || hit.transform.gameObject.tag == "CollisionBox" || hit.transform.gameObject.tag == "UFO" || hit.transform.gameObject.tag == "AppMgr") {
								limitTime = waitTime;
								if (guideHand != null)
										guideHand.SetActive (false);
								for (int i = 0; i < allObj.Length; i++)
										allObj [i].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);

								hitGameObject = hit.transform.gameObject;
								hitOriginScale = hitGameObject.transform.localScale;
								// Adding 0.2 of the saved scale makes the object 1.2 times its
								// size, so a scale of 1 becomes 1.2. The saved value is put back
								// on release.
								hitGameObject.transform.localScale = hitGameObject.transform.localScale + hitOriginScale * 0.2f;
								hitGameObject.SendMessage ("PlayDisable", SendMessageOptions.DontRequireReceiver);
						} else {
								if (failSE != null)
										failSE.Play ();
						}
				}

				// The release is handled wherever the pointer ends up, because the pressed object
				// was stored. Its tag picks the outcome and the saved value, 0 to 3.
				if (Input.GetMouseButtonUp (0) && hitGameObject != null) {
						hitGameObject.transform.localScale = hitOriginScale;

						if (hitGameObject.tag == "Player") {
								bStart = false;
								successAction.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
								if (bSaveData)
										PlayerPrefs.SetInt (saveName, 0);
						} else if (hitGameObject.tag == "CollisionBox") {
								// A CollisionBox answer is a fail that leaves bStart on, so the
								// player keeps choosing. Its collider is switched off so the
								// raycast can no longer pick it.
								hitGameObject.collider.enabled = false;
								failAction.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
								if (bSaveData)
										PlayerPrefs.SetInt (saveName, 1);
						} else if (hitGameObject.tag == "UFO") {
								bStart = false;
								choiceAction1.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
								if (bSaveData)
										PlayerPrefs.SetInt (saveName, 2);
						} else if (hitGameObject.tag == "AppMgr") {
								bStart = false;
								choiceAction2.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
								if (bSaveData)
										PlayerPrefs.SetInt (saveName, 3);
						}

						hitGameObject = null;
						if (bSaveData) {
								PlayerPrefs.Save ();
						}
				}
		}

		public virtual void ClickEnable ()
		{
				bStart = true;
		}

		public virtual void ClickDisable ()
		{
				bStart = false;
		}

		public virtual void Main ()
		{
		}
}
