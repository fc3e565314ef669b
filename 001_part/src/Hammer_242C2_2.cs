/*
 * Moves the hammer to a nail's point, then plays a two-swing strike that lowers the nail at each
 * swing and reports to the scene controller when done.
 */
using UnityEngine;

[System.Serializable]
public class Hammer_242C2_2 : MonoBehaviour {

	public GameController_242C2_2 gameController;
	public float moveSpeed = 0.5f;
	public GameObject nailObject;
	public GameObject soundHammer;
	public GameObject soundMove;

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void GotoTargetPosition(Transform go) {
		soundMove.SetActive(true);
		iTween.MoveTo(gameObject , iTween.Hash("position", go.transform.position, "time", moveSpeed , "easeType" , iTween.EaseType.easeInQuad , "oncomplete" , "PushObject" , "oncompletetarget" , gameObject));	
	}

	public virtual void SetNailObject(GameObject go) {
		nailObject = go;	
	}

	public virtual void PushObject() {
		// With moveSpeed 0.5 the four rotations run 0–0.5 s to 70°, 0.75–1.25 s back to 0,
		// 1.25–1.75 s to 95° and 1.75–2.25 s back, and the last one fires FinishPushNail.
		iTween.RotateTo(gameObject , iTween.Hash("z", 70 , "easeType" , iTween.EaseType.easeInQuad , "delay", 0f , "time", moveSpeed));
		iTween.RotateTo(gameObject , iTween.Hash("z", 0 , "easeType" , iTween.EaseType.easeInQuad , "delay", moveSpeed * 1.5f , "time", moveSpeed));
		iTween.RotateTo(gameObject , iTween.Hash("z", 95 , "easeType" , iTween.EaseType.easeInQuad , "delay", moveSpeed * 2.5f , "time", moveSpeed));
		iTween.RotateTo(gameObject , iTween.Hash("z", 0 , "easeType" , iTween.EaseType.easeInQuad , "delay", moveSpeed * 3.5f , "time", moveSpeed , "oncomplete" , "FinishPushNail" , "oncompletetarget" , gameObject));

		// Each PushNail lands as a swing reaches 70° or 95°, at moveSpeed and at moveSpeed × 3.5.
		Invoke ("PushNail", moveSpeed);
		Invoke ("PushNail", moveSpeed * 3.5f);
	}
	public virtual void PushNail() {
		// Nothing happens, not even the sound, until SetNailObject has handed over a nail.
		if(nailObject) {
			nailObject.SendMessage("PlayPush");
			soundHammer.SetActive(true);
		}
	}

	public virtual void FinishPushNail() {
		gameController.FinishPushNail();
	}
}
