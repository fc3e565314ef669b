/*
 * Runs a stair-climbing guessing game. Start builds one step per row above the starting step 22,
 * numbered as the row's tens plus a ones digit from 1 to 8 that moves one left or right of the
 * previous row's at random. A tap on LeftButton or RightButton guesses that direction: a right
 * guess lobs Pritevio and the lamp onto the step, and the landing moves the camera up and
 * re-enables input, while a wrong guess shakes the camera and re-enables input when the shake
 * ends. Reaching a step numbered 180 or more sends both to the carpet and shows the completion
 * dialog.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameController_227C1 : MonoBehaviour
{
	public GameObject pritevio;
	public GameObject core;

	public GameObject lamp;
	public GameObject lampCore;

	public GameObject step;
	
	public Camera targetCamera;
	RaycastHit hit;
	GameObject hitGameObject;
	object ray;

	public GameObject[] stepPoints;
	public Array stepNumberCollection = new Array();

	public Array instanceStepCollection = new Array();

	public GameObject jump_Start_Ani;

	public GameObject jump_End_Ani;

	public GameObject cameraParent;

	public Camera cameraCore;

	public GameObject carpet;
	public Transform[] carpetFrontPosition;

	public GameObject[] dialogSuccess;
	public GameObject[] dialogFail;
	public GameObject dialogComplete;

	public GameObject tutSoundJump;
	public Transform[] tutPritevioJumpPos;
	public Transform[] tutLampJumpPos;

	public WaitingMessage waitMessage;

	int STARTSTEPNUMBER = 22;
	/// <summary>
	/// It matches STARTSTEPNUMBER's initial 22, so the first guess targets 31 or 33, the numbers
	/// CreateStep can give the first row.
	/// </summary>
	int nowStepNumber = 22;

	int tenNumber;
	int oneNumber;

	float lobHeight = 0.5f;	
	float lobTime = 0.8f;

	Transform nowTransform;

	Transform nowTransformPritevio;
	Transform nowTransformLamp;

	bool isInput;

	int DORAPOS;

	int LAMPPOS = 1;

	bool tutorialMode = true;

	bool jumpToTheLeft;

	public GameObject touchSound;

	public virtual void Start ()
	{
		CreateStep();
	}

	public virtual void Update ()
	{
		if ( isInput )	TouchListener();
	}

	public virtual void TouchListener ()
	{
		if (Input.GetMouseButtonDown(0))	{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);

			// Only hits within 100 units count, and only objects named exactly LeftButton or
			// RightButton react.
			if ( Physics.Raycast((Ray)ray, out hit, 100) )	{
				hitGameObject = hit.transform.gameObject;

				string targetName = hitGameObject.name;

				if ( targetName == "LeftButton" ){
					Jump_Stair("LeftButton");
					waitMessage.WaitingRestart();
					touchSound.SetActive(true);

					hitGameObject.GetComponent<UiButton_227C1>().OpaqueButton();

				} else if ( targetName == "RightButton" ){
					Jump_Stair("RightButton");
					waitMessage.WaitingRestart();
					touchSound.SetActive(true);

					hitGameObject.GetComponent<UiButton_227C1>().OpaqueButton();
				}
			}
		}
	}

	public virtual void CreateStep ()
	{
		var isRunning = true;
		while ( isRunning )	{
			// Trace: 22 + 10 = 32 splits into 30 and 2; left gives 31, right gives 33. The loop
			// runs while the number is below 180, so the last row added is numbered 181 to 188.
			if ( STARTSTEPNUMBER < 180 )	{	
				STARTSTEPNUMBER += 10;
				
				SplitNumber(STARTSTEPNUMBER);
				if ( UnityEngine.Random.Range(0, 2) == 0 )	{
					oneNumber--;
					// The ones digit wraps within 1 to 8: left from 1 becomes 8 and right from 8
					// becomes 1, so it never reaches 0 or 9.
					if ( oneNumber < 1 )	oneNumber = 8;
				} else	{
					oneNumber++;
					if ( oneNumber > 8 )	oneNumber = 1;
				}

				STARTSTEPNUMBER = (tenNumber + oneNumber);

				stepNumberCollection.Push(STARTSTEPNUMBER);
				GameObject instance;

				// A step appears only if a stepPoints entry is named with that exact number; the
				// carpet turns to face each new step, so it ends facing the last one.
				foreach ( GameObject point in stepPoints ){
					if ( UnityBuiltins.parseInt(point.name) == STARTSTEPNUMBER )	{
						instance = Instantiate(step, point.transform.position, point.transform.rotation) as GameObject;
						instance.GetComponent<Step_227C1>().SetID(STARTSTEPNUMBER);

						instanceStepCollection.Push(instance);

						carpet.transform.LookAt(instance.transform.position);
						break;
					}
				}			
			} else {
				isRunning = false;
			}
		}
	}

	/// <summary>
	/// Splits by repeated subtraction of 10, e.g. 187 gives tenNumber 180 and oneNumber 7, written
	/// to shared fields that the caller then adjusts.
	/// </summary>
	public virtual void SplitNumber ( int targetNumber  )
	{
		var rest = targetNumber;
		tenNumber = 0;
		oneNumber = 0;
		while ( rest > 9 )	
		{
			tenNumber += 10;
			rest -= 10;
		}

		oneNumber = rest;
	}



	public virtual void Jump_Stair ( string s  )
	{
		// Mirrors CreateStep's rule: from step 32, LeftButton targets 41 and RightButton 43, and
		// the guess succeeds only if a built step carries that ID.
		var tempNumber = nowStepNumber + 10;

		var jumpPos = 0;

		var success = false;
		switch( s ){
		case "LeftButton":
			jumpPos = 0;

			jumpToTheLeft = true;
			SplitNumber(tempNumber);
			oneNumber--;
			if ( oneNumber < 1 )	oneNumber = 8;
			break;
		case "RightButton":
			jumpPos = 1;

			jumpToTheLeft = false;
			SplitNumber(tempNumber);
			oneNumber++;	
			if ( oneNumber > 8 )	oneNumber = 1;
			break;
		}	

		tempNumber = (tenNumber + oneNumber);

		GameObject jumpingTargetStep;
		foreach ( object d in instanceStepCollection ){
			jumpingTargetStep = (GameObject)d;

			if ( jumpingTargetStep.GetComponent<Step_227C1>().GetID() == tempNumber )	{
				nowTransform = jumpingTargetStep.gameObject.transform; 

				nowTransformPritevio = jumpingTargetStep.GetComponent<Step_227C1>().GetPritevioJumpPos();
				nowTransformLamp = jumpingTargetStep.GetComponent<Step_227C1>().GetLampJumpPos();

				// Both characters jump at once. Only Pritevio's tween reports back to JumpSuccess.
				Pritevio_Jump(nowTransformPritevio.position);
				Lamp_Jump(nowTransformLamp.position);

				nowStepNumber = tempNumber;

				dialogSuccess[jumpPos].SetActive(true);
				success = true;

				// Input stays off until the landing leads through JumpSuccess and MoveCamera to
				// MoveCameraSuccess.
				InputDisable();
				break;
			}
		}

		// No built step has the target number, so the miss shows a fail dialog and shakes the
		// camera.
		if ( !success )	{
			ShakeCamera();	
			waitMessage.WaitingRestart();
		}
	}

	public virtual void Pritevio_Jump ( Vector3 targetPos  )
	{
		targetPos.y +=	0.14f;
		pritevio.transform.LookAt(targetPos);

		// Keeping only the y and z angles drops the pitch LookAt adds toward a higher step, so the
		// character stays upright.
		pritevio.transform.localRotation = Quaternion.Euler(0, pritevio.transform.localRotation.eulerAngles.y, pritevio.transform.localRotation.eulerAngles.z);

		jump_Start_Ani.SetActive(true);

		// The core child rises lobHeight in the first half of lobTime and falls back in the second
		// while the root moves linearly, giving a 0.5-unit arc over 0.8 s.
		iTween.MoveBy(core, iTween.Hash("y", lobHeight, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core, iTween.Hash("y", -lobHeight, "time", lobTime / 2, "delay", lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(pritevio, iTween.Hash("position", targetPos, "time", lobTime, "easeType", iTween.EaseType.linear, "oncomplete", "JumpSuccess", "oncompletetarget", gameObject));
	}

	public virtual void Lamp_Jump ( Vector3 targetPos  )
	{
		targetPos.y +=	0.1f;

		// The lamp arcs 1.2 times as high, 0.6 units with the defaults.
		iTween.MoveBy(lampCore, iTween.Hash("y", lobHeight * 1.2f, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(lampCore, iTween.Hash("y", -(lobHeight * 1.2f), "time", lobTime / 2, "delay", lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(lamp, iTween.Hash("position", targetPos, "time", lobTime, "easeType", iTween.EaseType.linear));	
	}

	public virtual void JumpSuccess ()
	{
		jump_End_Ani.SetActive(true);
		lamp.transform.LookAt((lamp.transform.position - cameraParent.transform.position).normalized * 10);

		lamp.transform.localRotation = Quaternion.Euler(0, lamp.transform.localRotation.eulerAngles.y, lamp.transform.localRotation.eulerAngles.z);

		// In tutorial mode the camera stays put and MoveCameraSuccess never runs, so input stays
		// off.
		if ( !tutorialMode )	MoveCamera();
	}

	public virtual void MoveCamera ()
	{
		iTween.RotateTo(cameraParent.gameObject, iTween.Hash("y", nowTransform.eulerAngles.y, "time", 0.3f, "easeType", iTween.EaseType.linear));
		// The camera rig turns to the step's yaw and rises to half a unit above it in 0.3 s.
		iTween.MoveTo(cameraParent.gameObject, iTween.Hash("y", nowTransform.position.y + 0.5f, "time", 0.3f, "easeType", iTween.EaseType.linear, "oncomplete", "MoveCameraSuccess", "oncompletetarget", gameObject));
	}

	public virtual void MoveCameraSuccess ()
	{
		InputEnable();

		// Only the top row is numbered 180 or more, so this runs once the last step is reached.
		if ( nowStepNumber >= 180 )	EndJump();
	}

	public virtual void InputEnable ()
	{
		isInput = true;
	}

	public virtual void InputDisable ()
	{
		isInput = false;
	}

	public virtual void EndJump ()
	{
		InputDisable();

		// The facing target copies the character's own height so the turn stays level; the move
		// itself still goes to the carpet point's full position.
		var targetCarpetFrontPos = carpetFrontPosition[0].position;
		//도라드몽
		targetCarpetFrontPos.y = pritevio.transform.position.y;
		pritevio.transform.LookAt(targetCarpetFrontPos);

		pritevio.transform.localRotation = Quaternion.Euler(0, pritevio.transform.localRotation.eulerAngles.y, pritevio.transform.localRotation.eulerAngles.z);

		jump_Start_Ani.SetActive(true);
		iTween.MoveBy(core, iTween.Hash("y", lobHeight, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core, iTween.Hash("y", -lobHeight, "time", lobTime / 2, "delay", lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
		// Only Pritevio's move ends in End, which shows the completion dialog.
		iTween.MoveTo(pritevio, iTween.Hash("position", carpetFrontPosition[0].position, "time", lobTime, "easeType", iTween.EaseType.linear, "oncomplete", "End", "oncompletetarget", gameObject));

		//램프 소년
		var targetCarpetFrontPos2 = carpetFrontPosition[1].position;
		targetCarpetFrontPos2.y =	lamp.transform.position.y;
		lamp.transform.LookAt(targetCarpetFrontPos2);

		lamp.transform.localRotation = Quaternion.Euler(0, lamp.transform.localRotation.eulerAngles.y, lamp.transform.localRotation.eulerAngles.z);

		iTween.MoveBy(lampCore, iTween.Hash("y", lobHeight, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(lampCore, iTween.Hash("y", -lobHeight, "time", lobTime / 2, "delay", lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(lamp, iTween.Hash("position", carpetFrontPosition[1].position, "time", lobTime, "easeType", iTween.EaseType.linear));	
	}

	public virtual void ShakeCamera ()
	{
		InputDisable();	
		dialogFail[UnityEngine.Random.Range(0, dialogFail.Length)].SetActive(true);
		// Its completion calls EndShake, which gives input back after 0.3 s.
		iTween.ShakeRotation(cameraCore.gameObject, iTween.Hash("amount", new Vector3(0.5f, 0.5f, 0.5f), "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.3f, "oncomplete", "EndShake", "oncompletetarget", gameObject));	
	}

	public virtual void EndShake ()
	{
		InputEnable();
	}

	public virtual void End ()
	{
		jump_End_Ani.SetActive(true);

		pritevio.transform.LookAt(cameraCore.gameObject.transform.position);

		pritevio.transform.localRotation = Quaternion.Euler(0, pritevio.transform.localRotation.eulerAngles.y, pritevio.transform.localRotation.eulerAngles.z);

		lamp.transform.LookAt(cameraCore.gameObject.transform.position);

		lamp.transform.localRotation = Quaternion.Euler(0, lamp.transform.localRotation.eulerAngles.y, lamp.transform.localRotation.eulerAngles.z);

		dialogComplete.SetActive(true);
	}

	public virtual void tutJumpStep1 ()
	{
		Pritevio_Jump(tutPritevioJumpPos[0].position);
		Lamp_Jump(tutLampJumpPos[0].position);
	
		tutSoundJump.SetActive(true);
	}

	public virtual void tutJumpStep2 ()
	{
		// Clearing tutorialMode first lets this landing run MoveCamera, which is where input first
		// turns on; stepPoints needs at least ten entries for the camera target.
		tutorialMode = false;
	
		nowTransform = stepPoints[9].gameObject.transform;

		Pritevio_Jump(tutPritevioJumpPos[1].position);
		Lamp_Jump(tutLampJumpPos[1].position);
	
		tutSoundJump.SetActive(true);
	}
}
