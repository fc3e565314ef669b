/*
 * Tracks how close a note is to the judging line through trigger zones, and plays a scale-and-fade
 * animation when the note is hit.
 */
using UnityEngine;

public class EP211_C2_Note : MonoBehaviour {
	public GameObject NoteObj;
	public int nStateIndex = 0;
	
	public Vector3 vDefaultScale = Vector3.zero;
	public float fFadeToDefault = 0.8f;
	public float fSuccessScaleTime = 0.3f;
	public float fSuccessScaleRate = 1.5f;

	public string strColliderName = "Zone";
	
	/// <summary>
	/// Captures the scale in Awake so it is known before any CreateNote or success animation
	/// changes it.
	/// </summary>
	void Awake () {
		vDefaultScale = NoteObj.transform.localScale;
	}
	
	void Start () {
	}
	
	/// <summary>
	/// Restores the collider, state and scale so the same note object can start over. A fade time
	/// of 0 sets the alpha immediately.
	/// </summary>
	public void CreateNote () {
		NoteObj.collider.enabled = true;
		
		nStateIndex = 0;
		NoteObj.transform.localScale = vDefaultScale;
		
		iTween.FadeTo(NoteObj, fFadeToDefault, 0);
	}
	
	public void SuccessNote () {
		NoteObj.collider.enabled = false;
		
		iTween.ScaleTo(NoteObj, iTween.Hash ("scale", vDefaultScale * fSuccessScaleRate, "time", fSuccessScaleTime, "oncomplete", "SuccessNoteComplete", "oncompletetarget", gameObject));
		iTween.FadeTo(NoteObj, 0, fSuccessScaleTime);
	}
	
	void SuccessNoteComplete () {
		NoteObj.transform.localScale = vDefaultScale;
		
		NoteObj.SetActive(false);
	}

	/// <summary>
	/// Entering a zone raises the state to 1, 2 or 3 by zone name, and leaving drops it one step.
	/// For example, a note passing through Good, then Great, then Excellent reaches 3, and drops
	/// back to 2 on leaving Excellent. A collider named "Destroy" hides the note.
	/// </summary>
	public void OnTriggerEnter(Collider other) {
		if (other.collider.gameObject.name.Contains(strColliderName)) {		
			if (other.collider.gameObject.name.Contains("Excellent")) {
				nStateIndex = 3;
			} else if (other.collider.gameObject.name.Contains("Great")) {
				nStateIndex = 2;
			} else if (other.collider.gameObject.name.Contains("Good")) {
				nStateIndex = 1;
			} 
		} else if (other.collider.gameObject.name.Contains("Destroy")) {
			NoteObj.SetActive(false);
		}
	}
	
	public void OnTriggerExit(Collider other) {
		if (other.collider.gameObject.name.Contains(strColliderName)) {		
			if (other.collider.gameObject.name.Contains("Excellent")) {
				nStateIndex = 2;
			} else if (other.collider.gameObject.name.Contains("Great")) {
				nStateIndex = 1;
			} else if (other.collider.gameObject.name.Contains("Good")) {
				nStateIndex = 0;
			} 
		}
	}
}
