/*
 * Sets Animator parameters on ActionObj from string arguments, so it can be driven by SendMessage.
 */
using UnityEngine;

public class EP211_C2_AnimationControl : MonoBehaviour {
	public GameObject ActionObj;
	
	void Start () {
	}
	
	/// <summary>
	/// Clears the loop flag, sets ActionType from the parsed string, then jumps straight to the
	/// "Action" state.
	/// </summary>
	public void PlayAction (string strIndex) {
		ActionObj.GetComponent<Animator> ().SetBool ("LoopAction", false);
		ActionObj.GetComponent<Animator> ().SetFloat ("ActionType", float.Parse(strIndex));
		ActionObj.GetComponent<Animator> ().Play ("Action");
	}

	public void PlayLoopAction (string strIndex) {
		ActionObj.GetComponent<Animator> ().SetFloat ("LoopActionType", float.Parse(strIndex));
		ActionObj.GetComponent<Animator> ().SetBool ("LoopAction", true);
	}
	
	/// <summary>
	/// The argument is ignored; both flags are cleared.
	/// </summary>
	public void PlayIdleAction (string strIndex) {				
		ActionObj.GetComponent<Animator> ().SetBool ("Action", false);
		ActionObj.GetComponent<Animator> ().SetBool ("LoopAction", false);
	}
}
