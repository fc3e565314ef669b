/*
 * Runs a drag-and-drop matching game with the mouse. Pressing on a "CollisionBox" piece picks it
 * up, and it follows the cursor each frame. Releasing it over a "TargetPoint" with the same index
 * counts as success; any other release is a failure, and the piece moves itself home or back.
 * While dragging, the target under the cursor lights its boundary effect. Four successes end a
 * set, play the end action for the current set number and restart the count.
 */
using UnityEngine;

public class Ep139C301_ControllerGame : MonoBehaviour {

	public Camera cam;

	public GameObject actionItemPlayer;
	public GameObject gameItemManager;

	public AudioSource pressSound;
	
	public GameObject[] boundaryEffect;

	GameObject hitObj;
	
	bool bActionStart = false;
	bool bDragStart = false;

	int successCount = 0;

	int curStep = 0;

	/// <summary>
	/// -1 means nothing is being dragged.
	/// </summary>
	int selectIndex = -1;

	void Start () {
		GameStart();
	}
	
	void Update () {
		if( !bActionStart )
		{
			return;
		}

		if( Input.GetMouseButtonDown( 0 ) )
		{
			hitObj = GetClickedItem();

			// Unlike the other sends, this one uses RequireReceiver, so Unity reports an error if
			// nothing on actionItemPlayer handles TimerStop.
			actionItemPlayer.SendMessage( "TimerStop", SendMessageOptions.RequireReceiver );

			if( hitObj != null && hitObj.tag == "CollisionBox" )
			{
						selectIndex = hitObj.GetComponent<Ep139C301_GameItem>().index;

						// Disabling the piece's collider lets later raycasts pass through it to
						// the target point beneath the cursor.
						hitObj.collider.enabled = false;

						bDragStart = true;

						pressSound.Play();

						hitObj.SendMessage( "Press", SendMessageOptions.DontRequireReceiver );
			}
		}
		else if( Input.GetMouseButtonUp( 0 ) )
		{
			if( bDragStart )
			{
				GameObject hitItem = GetClickedItem();

				actionItemPlayer.SendMessage( "TimerStart", SendMessageOptions.DontRequireReceiver );

				hitObj.SendMessage( "Release", SendMessageOptions.DontRequireReceiver );

				if( hitItem != null && hitItem.tag == "TargetPoint" && hitItem.GetComponent<Ep139C301_GameItem>().index == selectIndex )
				{
					SetSuccessStep();
				}
				else
				{
				
					SetFailStep();
				}

				bDragStart = false;
				selectIndex = -1;
				hitObj = null;

				// -1 matches no slot, so every boundary effect is switched off.
				SetEffect( -1 );
			}
		}

		if( bDragStart )
		{
			// For a camera at z = -10 looking along +z, the depth passed is 10, which reaches the
			// z = 0 plane; the piece keeps its own z.
			Vector3 pos = cam.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z ) );
			Vector3 pos2 = new Vector3( pos.x, pos.y, hitObj.transform.position.z );

			hitObj.transform.position = pos2;

			GameObject hitItem = GetClickedItem();

			// A highlight is set only while the cursor is over a target, so the last one stays on
			// until another target is reached or the button is released.
			if( hitItem != null && hitItem.tag == "TargetPoint" )
			{
				SetEffect( hitItem.GetComponent<Ep139C301_GameItem>().arrangIndex );
			}

		}
	}

	void SetEffect( int index )
	{
		for( int i = 0 ; i < boundaryEffect.Length ; i++ )
		{
			if( i == index )
				boundaryEffect[i].SetActive( true );
			else
				boundaryEffect[i].SetActive( false );
		}

	}

	GameObject GetClickedItem()
	{
		Ray ray = cam.ScreenPointToRay( Input.mousePosition );
		RaycastHit hit;

		GameObject clickedItem = null;

		if( Physics.Raycast (ray, out hit, 10000.0f) )
			clickedItem = hit.transform.gameObject;

		return clickedItem;
	}

	void GameStart()
	{
		actionItemPlayer.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
		gameItemManager.SendMessage( "SetShuffleItem", SendMessageOptions.DontRequireReceiver );
	}
	
	void GameEnd()
	{
		actionItemPlayer.SendMessage( "GameEnd", curStep, SendMessageOptions.DontRequireReceiver );
		curStep++;
	}

	void SetSuccessStep()
	{
		actionItemPlayer.SendMessage( "SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
		hitObj.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
		
		successCount++;
		
		// After the fourth success, GameEnd runs with the current set number and the count starts
		// again from 0.
		if( successCount >= 4 )
		{
			GameEnd();
			successCount = 0;
		}
	}
	
	void SetFailStep()
	{
		actionItemPlayer.SendMessage( "FailStep", SendMessageOptions.DontRequireReceiver );
		hitObj.SendMessage( "FailStep", SendMessageOptions.DontRequireReceiver );
	}

	void ActionStart()
	{
		bActionStart = true;
		actionItemPlayer.SendMessage( "TimerStart", SendMessageOptions.DontRequireReceiver );
	}
	
	void ActionStop()
	{
		bActionStart = false;
		actionItemPlayer.SendMessage( "TimerStop", SendMessageOptions.DontRequireReceiver );
	}
}
