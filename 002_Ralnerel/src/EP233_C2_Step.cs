/*
 * Runs one step of a leaf-choosing puzzle. MoveCamera frames the step and turns the characters
 * toward the camera, and StartStep starts a hint timer and highlights the active leaves. CheckLeaf
 * records which leaf was tapped and branches on its name. On success every character jumps onto
 * that leaf in CharJumpOrderIndex order and the step is cleared. On failure CharObjs[0] jumps onto
 * the leaf, the leaf drops, the character jumps back, and the dialog manager is asked to play the
 * touch-enable dialog. The per-leaf point arrays are indexed by SelectIndex and must line up with
 * LeafObjs.
 */
using UnityEngine;
using System.Collections;

public class EP233_C2_Step : MonoBehaviour
{
	public GameObject DialogManager;

	public GameObject MainCamera;
	public GameObject CameraMovePoint;
	public GameObject[] CharObjs;
	public GameObject[] CharBasePoints;
	public GameObject[] LeafObjs;
	/// <summary>
	/// Index of the tapped leaf. It also indexes MidPoints, TopPoints and FailBootsLandingPosits,
	/// so those need at least as many entries as LeafObjs.
	/// </summary>
	public int SelectIndex;

	public GameObject[] JumpPoints;
	public GameObject[] MidPoints;
	public GameObject[] TopPoints;
	/// <summary>
	/// Indexed by character, not by leaf: character nIndex lands on LandingPoints[nIndex].
	/// </summary>
	public GameObject[] LandingPoints;
	public GameObject[] FailBootsLandingPosits;
	/// <summary>
	/// Character indices in jump order, one read per character, so it needs at least
	/// CharObjs.Length entries. The default 2,1,0 sends the last character first.
	/// </summary>
	public int[] CharJumpOrderIndex = new int[]{2,1,0 };
	public string SuccessName = "Big";
	public float JumpUpTime = 0.5f;
	public float JumpDownTime = 0.5f;
	public string strJumpUpEaseType = "easeOutQuad";
	public string strJumpDownEaseType = "easeInQuad";
	public float CharJumpTimeGap = 0.5f;

	public bool isStart = false;

	public GameObject Eff_Success;

	public float fHintWaitTime = 10.0f;
	/// <summary>
	/// Starts at 0.1 and is reset to 0.1 rather than 0 after each hint.
	/// </summary>
	public float fWait_Time = 0.1f;

	/// <summary>
	/// JumpActionCoroutine waits SuccessActionsTime[0] before jumping and [1] before turning back
	/// to the camera.
	/// </summary>
	public float[] SuccessActionsTime = new float[] { 0.5f, 1.0f, 0.5f, 0.5f }; // 성공시 동작시간
	public float[] FailActionsTime = new float[] {   0.5f, 1.0f, 0.5f,   1f, 0.5f }; // 실패시 동작시간

	public GameObject LastJumpPoint; // 점프 끝에 도착할 곳

	void Start()
	{
	}

	void Update()
	{
		if( isStart )
		{
			// While the step runs, a random hint plays every fHintWaitTime seconds; with 10 and a
			// start of 0.1, the first hint comes after about 9.9 seconds.
			if( fWait_Time >= fHintWaitTime )
			{
				fWait_Time = 0.1f;
				DialogManager.SendMessage( "Play_CS_Hints",SendMessageOptions.DontRequireReceiver );
			}

			fWait_Time += Time.deltaTime;
		}
	}

//////////////////////////////////////

	public void MoveCamera()
	{
		MainCamera.SendMessage( "SetTargetObj", CameraMovePoint,SendMessageOptions.DontRequireReceiver );
		MainCamera.SendMessage( "MoveAction",SendMessageOptions.DontRequireReceiver );

		for( int i=0; i<CharObjs.Length; i++ )
		{
			// Each character turns toward the camera for its own LookActionTime.
			CharObjs[i].SendMessage( "LookAction", MainCamera,SendMessageOptions.DontRequireReceiver );
		}
	}

	public void StartStep()
	{
		isStart = true;
		ShowTouchLeafEff();
		for( int i=0; i<CharObjs.Length; i++ )
		{
			// Ends the look turned on by MoveCamera so characters hold still while the player
			// chooses.
			CharObjs[i].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
		}
	}

	public void ShowTouchLeafEff()
	{
		for( int i=0; i<LeafObjs.Length; i++ )
		{
			// Inactive leaves are skipped.
			if( LeafObjs[i].activeSelf ) LeafObjs[i].SendMessage( "ShowSelectEff",SendMessageOptions.DontRequireReceiver );
		}
	}

	public void HideTouchLeafEff()
	{
		for( int i=0; i<LeafObjs.Length; i++ )
		{
			if( LeafObjs[i].activeSelf ) LeafObjs[i].SendMessage( "HideSelectEff",SendMessageOptions.DontRequireReceiver );
		}
	}

	public void CheckLeaf( GameObject leaf )
	{
		HideTouchLeafEff();
		
		for( int i=0; i<LeafObjs.Length; i++ )
		{
			// Matching is by substring, so the first entry whose name contains the tapped name
			// wins. If nothing matches, SelectIndex keeps its earlier value.
			if( LeafObjs[i].name.Contains( leaf.name ) )
			{
				SelectIndex = i;
				break;
			}
		}

		// Success depends only on the tapped object's name containing SuccessName, e.g. "Leaf_Big"
		// with the default "Big".
		if( leaf.name.Contains( SuccessName ) )
		{
			leaf.SendMessage( "ShowCompleteEff",SendMessageOptions.DontRequireReceiver );
			SuccessLeaf();
		}
		else
		{
			FailLeaf();
		}
	}

	public void SuccessLeaf()
	{		
		isStart = false;
		HideTouchLeafEff();
		DialogManager.SendMessage( "Play_CS_Success",SendMessageOptions.DontRequireReceiver );
		StartCoroutine( "SuccessLeafCoroutine" );
	}

	IEnumerator SuccessLeafCoroutine()
	{
		for( int i=0; i<CharObjs.Length; i++ )
		{
			// The index travels as a string and each receiver parses it back, including through
			// iTween's oncompleteparams. Jumps start CharJumpTimeGap apart, and ClearStep runs one
			// gap after the last start without waiting for that jump to land.
			StartCoroutine( "JumpActionCoroutine", CharJumpOrderIndex[i].ToString() );	
			yield return new WaitForSeconds( CharJumpTimeGap );
		}
		ClearStep();
	}

	IEnumerator JumpActionCoroutine( string strIndex )
	{
		int nIndex = int.Parse( strIndex );
		CharObjs[nIndex].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
		CharObjs[nIndex].SendMessage( "LookAction", LeafObjs[SelectIndex],SendMessageOptions.DontRequireReceiver );
		yield return new WaitForSeconds( SuccessActionsTime[0] );

		CharObjs[nIndex].SendMessage( "JumpAction",SendMessageOptions.DontRequireReceiver );
		// The rise passes through the chosen leaf's mid and top points. Its completion calls
		// JumpDownAction on this object with the same index string.
		JumpUpAction(strIndex);
		yield return new WaitForSeconds( SuccessActionsTime[1] );
		CharObjs[nIndex].SendMessage( "LookAction", MainCamera,SendMessageOptions.DontRequireReceiver );
	}

	private void JumpUpAction( string strIndex )
	{
		int nIndex = int.Parse( strIndex );
		Vector3[] path = new Vector3[] { MidPoints[SelectIndex].transform.position, TopPoints[SelectIndex].transform.position };
		iTween.MoveTo(CharObjs[nIndex], iTween.Hash("path",path,"time",JumpUpTime, "easetype",strJumpUpEaseType,"oncomplete", "JumpDownAction","oncompletetarget", gameObject, "oncompleteparams", strIndex));
	}

	private void JumpDownAction( string strIndex )
	{
		int nIndex = int.Parse( strIndex );
        // Lands the character on its own landing point, so characters finish apart rather than on
        // one spot.
        iTween.MoveTo(CharObjs[nIndex], iTween.Hash("position",LandingPoints[nIndex].transform,"time",JumpDownTime, "easetype",strJumpDownEaseType));
    }

	public void ClearStep()
	{
		for( int i=0; i<LeafObjs.Length; i++ )
		{
			if( LeafObjs[i].activeSelf )
			{
				// Colliders of the remaining leaves are switched off so later raycasts cannot hit
				// them.
				LeafObjs[i].GetComponent<Collider>().enabled = false;
			}
		}
		DialogManager.SendMessage( "Play_CS_ClearStep",SendMessageOptions.DontRequireReceiver );
	}

	public void SuccessEff()
	{
		if( Eff_Success != null )
		{
			Eff_Success.SetActive(true);
		}
	}


////////////////////////////////
// 실패부분

	public void FailLeaf()
	{
		// With the default FailActionsTime, the jump starts at 0.5 s, the leaf drops and the fail
		// dialog plays at 1.5 s, the return jump starts at 2.0 s, the touch-enable dialog plays at
		// 3.0 s and the highlights return at 3.5 s.
		StartCoroutine( "FailLeafCoroutine" );
	}

	IEnumerator FailLeafCoroutine()
	{
		// Only the first character takes part in a wrong choice.
		CharObjs[0].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
		CharObjs[0].SendMessage( "LookAction", LeafObjs[SelectIndex],SendMessageOptions.DontRequireReceiver );

		yield return new WaitForSeconds( FailActionsTime[0] );
		CharObjs[0].SendMessage( "JumpAction",SendMessageOptions.DontRequireReceiver );
		BootsJumpUpAction(CharObjs[0]);

		yield return new WaitForSeconds( FailActionsTime[1] );
		CharObjs[0].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
		CharObjs[0].SendMessage( "LookAction", CharBasePoints[0],SendMessageOptions.DontRequireReceiver );

		// With the defaults, the 0.5 s rise and 0.5 s fall end just as the leaf starts to drop.
		LeafObjs[SelectIndex].SendMessage( "DropLeaf",SendMessageOptions.DontRequireReceiver );

		DialogManager.SendMessage( "Play_CS_Fail",SendMessageOptions.DontRequireReceiver );

		yield return new WaitForSeconds( FailActionsTime[2] );
		CharObjs[0].SendMessage( "JumpAction",SendMessageOptions.DontRequireReceiver );
		BackBootsJumpUpAction(CharObjs[0]);

		yield return new WaitForSeconds( FailActionsTime[3] );
		CharObjs[0].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
		CharObjs[0].SendMessage( "LookAction", MainCamera,SendMessageOptions.DontRequireReceiver );
		DialogManager.SendMessage( "Play_CS_TouchEnable",SendMessageOptions.DontRequireReceiver );

		

		yield return new WaitForSeconds( FailActionsTime[4] );

		CharObjs[0].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
		ShowTouchLeafEff();
	}

	private void BootsJumpUpAction( GameObject obj )
	{
		Vector3[] path = new Vector3[] { MidPoints[SelectIndex].transform.position, TopPoints[SelectIndex].transform.position };
		iTween.MoveTo(obj, iTween.Hash("path",path,"time",JumpUpTime, "easetype",strJumpUpEaseType,"oncomplete", "BootsJumpDownAction","oncompletetarget", gameObject, "oncompleteparams", obj ));
	}

	private void BootsJumpDownAction( GameObject obj  )
	{
		iTween.MoveTo( obj, iTween.Hash("position",FailBootsLandingPosits[SelectIndex].transform,"time",JumpDownTime, "easetype",strJumpDownEaseType));
	}

	private void BackBootsJumpUpAction( GameObject obj )
	{
		// The return first climbs back to the leaf's top point over JumpDownTime, then its
		// completion runs BackBootsJumpDownAction.
		iTween.MoveTo(obj, iTween.Hash("position",TopPoints[SelectIndex].transform,"time",JumpDownTime, "easetype",strJumpUpEaseType,"oncomplete", "BackBootsJumpDownAction","oncompletetarget", gameObject, "oncompleteparams", obj ));
	}

	private void BackBootsJumpDownAction( GameObject obj  )
	{
		Vector3[] path = new Vector3[] { MidPoints[SelectIndex].transform.position, CharBasePoints[0].transform.position };
		// Descends through the mid point to CharBasePoints[0], taking JumpUpTime.
		iTween.MoveTo( obj, iTween.Hash("path",path,"time",JumpUpTime, "easetype",strJumpDownEaseType));
	}

////////////////////////////////
// 마지막 division

	public void LastJumpUP()
	{
		// Does nothing when no final point is assigned.
		if( LastJumpPoint != null )	StartCoroutine( "LastJumpUPCoroutine" );
	}

	IEnumerator LastJumpUPCoroutine()
	{
		for( int i=0; i<CharObjs.Length; i++ )
		{
			CharObjs[i].SendMessage( "StopLookAction",SendMessageOptions.DontRequireReceiver );
			CharObjs[i].SendMessage( "LookAction", LastJumpPoint,SendMessageOptions.DontRequireReceiver );
			CharObjs[i].SendMessage( "JumpAction",SendMessageOptions.DontRequireReceiver );

			// Each character moves straight to LastJumpPoint, one CharJumpTimeGap after the one
			// before.
			iTween.MoveTo(CharObjs[i], iTween.Hash("position",LastJumpPoint.transform,"time",JumpUpTime, "easetype",strJumpUpEaseType) );
			yield return new WaitForSeconds( CharJumpTimeGap );
		}
	}
}
