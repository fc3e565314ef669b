/*
 * Moves this object to posCenter and back, and marks entries of two parallel marker arrays by
 * index. When the move to the centre ends, iTween's oncomplete calls CompleteMove with the same
 * index, which plays the sound, shows checkLine[index] and punches the scale. ActionEnd returns
 * the object to the position saved in Start, and CheckSuccess swaps the line for the checkV
 * marker. The private methods are reached by name through Unity messages.
 */
using UnityEngine;

public class FruiteNoteAction : MonoBehaviour {
	public GameObject[] checkV;
	public GameObject[] checkLine;
	public AudioSource sndNoteShow;

	public Vector3 posCenter = new Vector3(0.241f, 0.78f, -18f);
	
	private Vector3 posOriginal;
	private Vector3 scalePunch = new Vector3(1, 1, 1);
	private bool isAction;
	
	private void Start () {
		isAction = false;
		// Saved once, so ActionEnd always returns here even after several moves to the centre.
		posOriginal = transform.position;
	}
	
	private void Update () {
	
	}
	
	private void ActionStart(int index)
	{
		Debug.Log("FruiteNoteAction ActionStart count=" + index);
		iTween.MoveTo(gameObject, iTween.Hash("position", posCenter, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad, "oncomplete", "CompleteMove", "oncompleteparams", index, "oncompletetarget", gameObject));
	}
	
	private void CompleteMove(int index)
	{
		sndNoteShow.Play();

		checkLine[index].SetActive(true);
		
		iTween.PunchScale(gameObject, scalePunch, 1.0f);
	}
	
	private void ActionEnd(int index)
	{
		Debug.Log("FruiteNoteAction ActionEnd count=" + index);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", posOriginal, "time", 0.5f, "easeType", iTween.EaseType.easeOutQuad));
	}
	
	private void CheckSuccess(int index)
	{
		Debug.Log("FruiteNoteAction CheckSuccess count=" + index);
		
		checkLine[index].SetActive(false);
		checkV[index].SetActive(true);
	}	
}
