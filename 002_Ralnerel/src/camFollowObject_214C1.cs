/*
 * While bStart is set, moves the camera forward along z each physics step and pins it to x = xPos.
 * While bStop is set, it tweens back to startCamPos instead. ActionStart and ActionStop switch
 * between the two modes.
 */
using UnityEngine;

public class camFollowObject_214C1 : MonoBehaviour {

	public bool bStart, bStop;
	public Transform followTargetTran;
	public Transform startCamPos;
	
	public float speed = 0.001f;
	public float iTweenTime = 0.1f;
	public float distance = 2.5f;
	public float interval = 0.5f;
	public float xPos = 2f;	
	
	void Start () {
		
	}
	
	void FixedUpdate () {
		if( bStart ) {
			// The camera advances only while it stays distance plus interval behind the target.
			// With the target at z 10, it moves while its z is at most 7.
			if( gameObject.transform.position.z + interval <= followTargetTran.position.z - distance ) {
				gameObject.transform.position += new Vector3( 0f, 0f, speed);
			}
			gameObject.transform.position = new Vector3( xPos, gameObject.transform.position.y, gameObject.transform.position.z );
		}
		
		if( bStop ) {
			iTween.MoveTo( gameObject, iTween.Hash( "position", startCamPos.transform.position, "time", iTweenTime, "easeType", iTween.EaseType.linear ) );
		}
	}
	
	void ActionStart() {
		bStart = true;
		bStop = false;
	}
	
	void ActionStop() {
		bStart = false;
		bStop = true;
	}
}
