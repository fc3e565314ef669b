/*
 * Exposes an integer sequence as an Inspector-editable field with a default pattern; the class has
 * no behavior.
 */
using UnityEngine;

public class EP211_C2_NoteArray : MonoBehaviour {
	public int[] NoteArray = new int[] {0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 1, 1, 0, 1, 1, 1, 0, 1, 1, 1, 0, 1, 0, 1, 0, 1, 0, 1, 1, 1, 1, 1, 0, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 0, 1, 1, 1};
	
	void Start () {
	}
}
