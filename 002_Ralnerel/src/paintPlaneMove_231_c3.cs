/*
 * Turns a drag across the background into scrolling. A press on a "TargetPoint" surface to the
 * right of the airplane's point starts a drag, and while it lasts each rightward hit moves a drag
 * effect, leaves a short-lived trail copy and schedules MovePointLine. MovePointLine shifts this
 * background left by how far the touch moved and lifts the airplane to the touch height. MoveBk
 * then moves the tiles in planes so that those leaving on the left reappear on the right. The
 * shared hit field carries the latest raycast between these methods, and the painter also calls
 * MoveBk and uses its return value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PaintPlaneMove_231_c3 : MonoBehaviour {

	public GameController_231_c3 GameController;

	public Camera DragCamera;
	public GameObject EffectDrag;

	public float speed = 1.0f; 
 
	public Transform BkPoint;
	public GameObject[] planes;

	private RaycastHit hit;
	private Vector3 posMove = Vector3.zero;
	private Vector3 posOrg = Vector3.zero;
	private Vector3 posGap = Vector3.zero;

	public float PLANE_SIZE_X = 120.0f;

 	private bool isMove;
	private bool isTouchDown;

	private Vector3 lastMousePosition = Vector3.zero ;
	private Vector3 currentMousePosition = Vector3.zero ;
	private GameObject effectDragNow;
	
	private Vector3 posCurrentHit = Vector3.zero;
	/// <summary>
	/// Trail copies in creation order; DelecteMoveEffect removes them oldest first, one second
	/// after each was added.
	/// </summary>
	private ArrayList aryEffect = new ArrayList();

	private GameObject objTemp;

	private Vector3 posAirplane = Vector3.zero;
	private Vector3 posBkPlane = Vector3.zero;
	private Vector3 posBkAirPoint = Vector3.zero;

	// Use this for initialization
	void Start () {
		posOrg = posMove = transform.position;
	}
	// Update is called once per frame
	void Update () {
		CheckInput();
		MoveObject();
	}


	void CheckInput() {

		if(!isMove)
			if(Input.GetMouseButtonDown(0)) {
				 
				Ray ray = DragCamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit))
				{
					// Presses are ignored while the game is paused by a zero time scale.
					if( Time.timeScale == 0.0f )
						return;
					if(hit.transform.gameObject.tag == "TargetPoint")
					{
						if( hit.point.x > GameController.airPoint.position.x ) {
							effectDragNow = Instantiate(EffectDrag, hit.point, Quaternion.identity) as GameObject;

							lastMousePosition = Input.mousePosition;
							currentMousePosition = Input.mousePosition;
				
							posCurrentHit = hit.point;
							isMove = true;
							isTouchDown = true;
							ActiveEffectHandLine( effectDragNow, true );
						}
					}
				}

			}

		if(Input.GetMouseButtonUp(0)) {
			if( isMove == true ) {
				isMove = false;
				ActiveEffectHandLine( effectDragNow, false, 0.1f );
			}
		} 
 
	}

	
	void MoveObject() {
	
		if( isMove ) {
			Ray ray = DragCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if( hit.transform.gameObject.tag == "TargetPoint" ) { 
					// Only hits at or right of the last used point move anything, so dragging
					// backwards is ignored.
					if( hit.point.x >= posCurrentHit.x ) {
						MoveDragEffect();
						// Invoke runs later, so MovePointLine reads whatever raycast is in hit at
						// that moment rather than the one from this frame.
						Invoke( "MovePointLine",0.5f );
					}
				}
			}
		}
	}

	void MoveDragEffect() {
		// Moves the effect by the world-space distance between the two stored mouse positions,
		// measured at the effect's own depth; the history is shifted afterwards, so the move lags
		// the live pointer by a frame.
		effectDragNow.transform.position += DragCamera.ScreenToWorldPoint( new Vector3( currentMousePosition.x, currentMousePosition.y, DragCamera.WorldToScreenPoint( effectDragNow.transform.position ).z ) ) -
												   DragCamera.ScreenToWorldPoint( new Vector3( lastMousePosition.x, lastMousePosition.y, DragCamera.WorldToScreenPoint( effectDragNow.transform.position ).z ) );
		lastMousePosition = currentMousePosition;
		currentMousePosition = Input.mousePosition;
 
		GameObject drag = Instantiate(EffectDrag, effectDragNow.transform.position, Quaternion.identity) as GameObject;
		// Parenting the trail to BkPoint makes it scroll along with the background.
		drag.transform.parent = BkPoint;
		drag.SetActive(true);
		aryEffect.Add( drag );

		Invoke( "DelecteMoveEffect",1.0f );
	}

	void DelecteMoveEffect() {
		// Removes the oldest list entry and destroys its trail object.
		if( aryEffect.Count > 0 ) {
			Destroy( (GameObject)aryEffect[0] );
			aryEffect.RemoveAt(0);
		}
	}

	public void MovePointLine() {
		posAirplane = GameController.airPlane.transform.position;
		posBkPlane = transform.position;
		posBkAirPoint = GameController.airPoint.position;

		if( isTouchDown == true ) {
			isTouchDown = false;

			// The first move after a press jumps the background by the gap between the touch and
			// the airplane; later moves use the change since the last hit times speed, e.g. a 3
			// unit step at speed 1 shifts it 3 units left.
			posBkPlane.x -= hit.point.x - posAirplane.x;
		} else {
			posBkPlane.x -= ( hit.point.x - posCurrentHit.x ) * speed;

		}

		posCurrentHit = hit.point;

		posAirplane.y = hit.point.y;
		GameController.airPlane.transform.position = posAirplane;
		transform.position = posBkPlane;

		MoveBk( posBkPlane );
	
	 
	}

	/// <summary>
	/// Returns planes.Length - 1, the slot where the moved tile now sits, if at least one tile was
	/// moved, otherwise -1.
	/// </summary>
	public int MoveBk( Vector3 pos) {
		posMove = pos;

				
		// For each full tile width the strip has moved left, rotate: the first tile goes to the end,
		// placed one tile width right of the previous last tile. E.g. PLANE_SIZE_X 120, last tile
		// at x 240, so the recycled one lands at 360.
		int moved = -1;
		// Loops once per whole tile width, e.g. with posOrg.x 0 and pos.x -250 it rotates twice
		// and leaves a 10 unit remainder.
		while( posOrg.x - posMove.x >= PLANE_SIZE_X ) {
			// Advances the reference by one tile width, keeping any remainder for the next pass.
			posOrg.x -= PLANE_SIZE_X;

			objTemp = planes[0];
			for( int i=0; i<planes.Length; i++ ) {
				if( i == planes.Length - 1 ) {
					posGap = planes[i].transform.position;
					posGap.x += PLANE_SIZE_X;
					planes[i] = objTemp;
					planes[i].transform.position = posGap;
				} else {
					planes[i] = planes[i+1];
				}
			}		

			moved = planes.Length - 1;
		}

		return moved;
  
	}

	void ActiveEffectHandLine( GameObject effObj, bool isActive, float delay ) {
		StartCoroutine( ActiveEffecWaittHandLine( effObj, isActive, delay ) );
	} 

	IEnumerator ActiveEffecWaittHandLine( GameObject effObj, bool isActive, float delay  ) {
		yield return new WaitForSeconds( delay );
		ActiveEffectHandLine(effObj, isActive );

		if( isActive == false ) {
			yield return new WaitForSeconds( 0.2f );
			// A hidden effect is destroyed 0.2 seconds later, so each drag's effect object is
			// removed after release.
			DestroyObject( effObj );
		}
	}

	void ActiveEffectHandLine( GameObject effObj, bool isActive ) {
		effObj.SetActive( isActive );
	}
}
