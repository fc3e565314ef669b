/*
 * Steps the object along the BlackHolePositions array. One approach request moves it up one slot;
 * nAwayChargeCount away requests in a row move it down one slot, and both moves stop at the ends
 * of the array. Each step tweens the object over two seconds and reports MoveCompleteBlackHole to
 * GameManager when it arrives. A meteorite that enters the trigger before it has clashed counts as
 * an away request.
 */
using UnityEngine;

public class EP232_C2_BlackHole : MonoBehaviour {
	
	public GameObject GameManager;

	public Transform[] BlackHolePositions;

	public int nPositionIndex  = 0;

	private int nNearCount = 0;
	private int nAwayCount = 0;

	public int nNearChargeCount = 1;
	public int nAwayChargeCount = 3;

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// A state other than 1 or -1 leaves the counters alone and tweens again to the current slot.
	/// </summary>
	public void MoveBlackHole( string nMoveState ) {
		int state = int.Parse( nMoveState );

		if( state == 1 )
		{
			nAwayCount = 0; 
			nNearCount++;

			if( nNearCount >= nNearChargeCount ) {
				// For example, with three positions and the index at 2, a further approach keeps
				// the index at 2.
				nPositionIndex = ( nPositionIndex + 1 ) >= BlackHolePositions.Length ? BlackHolePositions.Length - 1 : nPositionIndex + 1 ;
				nNearCount = 0;
			}
			else
			{
				return;
			}
		}
		else if( state == -1 )
		{
			nAwayCount++;
			
			if( nAwayCount >= nAwayChargeCount ) {
				nPositionIndex = (nPositionIndex - 1) < 0 ? 0 : nPositionIndex - 1;
				nAwayCount = 0;
				nNearCount = 0;
			}
			else
			{
				return;
			}
		}

		iTween.Stop( gameObject );
		iTween.MoveTo( gameObject, iTween.Hash( "position", BlackHolePositions[ nPositionIndex ].position, "time", 2f, "easetype", iTween.EaseType.linear,  "oncomplete", "MoveCompleteBlackHole", "oncompletetarget", gameObject ) );
	}

	public void MoveCompleteBlackHole() {
		GameManager.SendMessage( "MoveCompleteBlackHole" );
	}

	public void AwayBlackHole() {
		nPositionIndex = 0;

		iTween.MoveTo( gameObject, iTween.Hash( "position", BlackHolePositions[ nPositionIndex ].position, "time", 3f, "easetype", iTween.EaseType.linear,  "oncomplete", "MoveCompleteBlackHole", "oncompletetarget", gameObject ) );
	}

    void OnTriggerEnter( Collider other ) {
		if(other.gameObject.name.Contains("Meteorite") && other.gameObject.GetComponent<EP232_C2_Meteorite>().GetIsClash() == false) {
            MoveBlackHole("-1");
		}
    }
}
