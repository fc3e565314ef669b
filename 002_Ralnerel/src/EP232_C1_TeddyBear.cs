/*
 * Swaps between two face objects every fChangeTime seconds in a coroutine until fDurationTime has
 * elapsed or the swapping is stopped, then shows the smile face. StartActiveChange uses a duration
 * of 999 seconds. StartActiveChangeTime parses the duration from a string.
 */
using UnityEngine;
using System.Collections;

public class EP232_C1_TeddyBear : MonoBehaviour {

	public GameObject SmileFace;
	public GameObject LaughFace;

	public float fChangeTime = 0.1f;
	public float fDurationTime = 1f;

	private bool isChange = false;
	private bool isStart = false;
	private float fCheckChangeTime = 0f;
	private float fCheckTime = 0f;

	// Use this for initialization
	void Start () {

	}

	public void StartActiveChange() {
		fDurationTime = 999f;
		isStart = true; 

		// Setting the change timer to fChangeTime up front makes the first swap happen on the
		// coroutine's first frame.
		fCheckChangeTime = fChangeTime;
		StartCoroutine( "AcitveChangeFace" );
	}

	public void StartActiveChangeTime( string strDurationTime ) {
        fDurationTime = float.Parse(strDurationTime);

		Debug.Log("fDurationTime : " + fDurationTime);
		isStart = true;

		fCheckChangeTime = fChangeTime;
		StartCoroutine( "AcitveChangeFace" );
	}

	IEnumerator AcitveChangeFace() {
		while( true ) {
			fCheckTime += Time.deltaTime;
			fCheckChangeTime += Time.deltaTime;

			if ( fCheckChangeTime >= fChangeTime ) {
				fCheckChangeTime = 0f;

				// While isChange is false the smile face shows. The flag then flips, so the faces
				// swap at every interval.
				SmileFace.SetActive( isChange == false ? true : false );
				LaughFace.SetActive( isChange == false ? false : true );

				isChange = isChange == false ? true : false;
			}

			if ( fCheckTime >= fDurationTime || isStart == false ) {
				Debug.Log( "break" );
				StopChangeFace();
				break;
			}
			yield return null;
		}
	}

	public void StopChangeFace() {
			StopCoroutine( "AcitveChangeFace" );

		fCheckTime = 0f;
		fCheckChangeTime = fChangeTime;
		isStart = false;

		isChange = false;

		SmileFace.SetActive( isChange == false ? true : false );
		LaughFace.SetActive( isChange == false ? false : true );
	}
}
