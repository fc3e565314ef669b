/*
 * Turns the object to face its direction of travel on each physics step, once StartLookAt has
 * turned tracking on. It also drops a copy of Eff_Line each time the object has moved fDistance
 * since the last drop. ReSetPosition turns tracking off and resets both reference points to the
 * current position, so later travel is measured from there. ClearEff hides every trail copy made
 * so far.
 */
using UnityEngine;
using System.Collections;

public class EP232_C1_Rocket : MonoBehaviour {

	public bool isLookAtMoveDirection = false;
	private Vector3 lastPos = Vector3.zero;
	private Vector3 CheckPosition = Vector3.zero;
	public GameObject Eff_Line;

	public GameObject SE_Move;

    //추가속도
    public float speed = 0.1f;
    public float fDistance = 0.05f;

	public ArrayList Eff_Array = new ArrayList();

	// Use this for initialization
	void Start () {
		lastPos = transform.position;
		CheckPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	}

    void FixedUpdate() {
		LookAtMoveDirectionCheck();
    }

	void LookAtMoveDirectionCheck() {
		if ( isLookAtMoveDirection == false )
			return;
		
	    // This step is skipped when the object has not moved, because LookRotation needs a
	    // non-zero direction.
	    if ( transform.position - lastPos != Vector3.zero )
	    {
	        Vector3 look = transform.position - lastPos;
	        Quaternion rot = Quaternion.LookRotation(look, transform.up);

	        transform.rotation = rot;
	    }

		// For example, with fDistance at 0.05 a copy is spawned after 0.05 units of travel, and
		// CheckPosition then moves up to start the next span.
		if ( Vector3.Distance( transform.position, CheckPosition ) >= fDistance ) {
			GameObject prefab = Instantiate( Eff_Line, transform.position, Eff_Line.transform.rotation ) as GameObject;
			prefab.SetActive( true );

			Eff_Array.Add( prefab );

			CheckPosition = transform.position;
		}

	    lastPos = transform.position;
	}

	public void ReSetPosition() {
		isLookAtMoveDirection = false;
		lastPos = transform.position;
		CheckPosition = transform.position;
	}

	public void StartLookAt() {
		isLookAtMoveDirection = true;
	}

	public void ClearEff( ) {
		foreach( GameObject eff in Eff_Array ) {
			eff.SetActive( false );
        }
    }
	#region Sound

	public void Play_SE_Sound() {
		SE_Move.audio.Play();
	}

	public void Stop_SE_Sound() {
		SE_Move.audio.Stop();
	}
	
	#endregion
}
