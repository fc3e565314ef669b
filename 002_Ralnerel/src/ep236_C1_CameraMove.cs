/*
 * Drives the camera. FixedUpdate sweeps it left and right between movePos[0] and movePos[1] while
 * stopLeftRightBool is false. The other methods are called by name, here through StartCoroutine
 * and iTween and elsewhere probably via SendMessage. The CameraMoveCheck coroutine reads the flags
 * they set and runs timed sequences: a guide pause, or a zoom to a rubbishViewPos target that
 * plays a success or fail result and then resumes the sweep. Every sweep start or target zoom
 * calls CameraMoveStop first, which clears the move flags, stops the sweep and cancels iTween on
 * the camera.
 */
using UnityEngine;
using System.Collections;

public class ep236_C1_CameraMove : MonoBehaviour {

	public Transform[] movePos;
	public Transform guideViewPos;
	public Transform[] rubbishViewPos;
	public Transform hooverMovePos;
	
	public GameObject hooverMoveSound;
	
	public GameObject hooverObj;
	
	public GameObject mainController;
	
	public GameObject[] flowerSound;
	public GameObject[] buffterFlaySound;
	
	public GameObject[] SuccessSound;
	public GameObject failSe;
	public GameObject SuccessSe;
	public GameObject effClenaUp;
	
	bool cameraMoveBool;
	bool cameraGuideBool;
	bool hooverMoveBool;
	bool LeftAndRightBool;
	
	bool cameraActionBool;
	bool cameraReMoveBool;
	bool hooverBool;

	bool flowerAndFlyBool;
	bool updateLeftRightBool;
	bool stopLeftRightBool;
	bool endStopBool;
	
	Vector3 tempPos;
	Vector3 originalCameraPos;
	Vector3 originalHooverPos;
	
	float reStartNum;
	int selectNum;
	int selectCount;

	// Use this for initialization
	void Start () 
	{
		// Arms the repeating sweep sound from game start. Until this runs, the float maximum set
		// on the field keeps the timer from firing.
		HooverSoundTime = Time.time;
		// The camera stays still until GuideActionStart or CameraMoveStart clears this flag.
		stopLeftRightBool = true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	bool bHooverSound;
	float HooverSoundTime = 3.402823466e+38F;
	public float HooverSoundTimeDelay;

	void FixedUpdate () 
	{
		Vector3 mPos = gameObject.transform.position;

		if(!endStopBool)
		{
			if(!stopLeftRightBool)
			{
				// Re-enables the hoover sound each time HooverSoundTimeDelay seconds have passed
				// since the last trigger.
				if(Time.time > HooverSoundTime + HooverSoundTimeDelay)
				{
					hooverMoveSound.SetActive(true);
					
					HooverSoundTime = Time.time;
				}
				
				if(!updateLeftRightBool)
				{
					// Steps 0.035 units per physics step; at 50 fixed steps per second that is
					// 1.75 units per second.
					float px = mPos.x + 0.035f;
					tempPos = new Vector3(px,mPos.y,mPos.z);
					// Reverses once x passes the right bound. One more step is applied, so the
					// camera overshoots by up to 0.035.
					if(mPos.x > movePos[1].position.x)
					{
						updateLeftRightBool = true;
						
						hooverMoveSound.SetActive(true);
					}
				}
				else
				{
					float px = mPos.x - 0.035f;
					tempPos = new Vector3(px,mPos.y,mPos.z);
					if(movePos[0].position.x > mPos.x)
					{
						updateLeftRightBool = false;
						
						hooverMoveSound.SetActive(true);
					}
				}
				
				// Writes the position directly each step, so an iTween move running at the same
				// time would fight it. Every target zoom therefore stops the sweep first.
				gameObject.transform.position = tempPos;
			}
		}
	}
	
	void GuideActionStart()
	{
		// Starts the sweep. The guide branch of CameraMoveCheck stops it again about 3 s later.
		stopLeftRightBool = false;
		
		cameraGuideBool = true;
		StopCoroutine("CameraMoveCheck");
		StartCoroutine("CameraMoveCheck");
		
	}

	void CmeraActionStart()
	{
		cameraMoveBool = true;
		StopCoroutine("CameraMoveCheck");
		StartCoroutine("CameraMoveCheck");
	}

	void HooverBoolFalse()
	{
		hooverBool = false;
	}

	void HooverMoveActionPos()
	{
		if(!hooverBool) return;

		originalHooverPos = hooverObj.transform.position;

		// Flies the hoover out only on the success path, where hooverBool is true. Its start point
		// is stored so HooverMoveOriginalPos can return it.
		iTween.MoveTo(hooverObj,iTween.Hash("position",hooverMovePos.position,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));
	}

	void HooverMoveOriginalPos()
	{
		if(!hooverBool) return;

		// Turning the object off and on re-enables it even when it is already active.
		hooverMoveSound.SetActive(false);
		hooverMoveSound.SetActive(true);

		iTween.MoveTo(hooverObj,iTween.Hash("position",originalHooverPos,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));
		// Clearing here also makes the selectCount check in CameraMoveCheck run before this reset.
		hooverBool = false;
	}

	void cameraOriginalMovePos()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",originalCameraPos,"time",0.5f,"easetype",iTween.EaseType.easeInExpo));
	}

	void camerActionMove(int Index)
	{
		CameraMoveStop();
		selectNum = Index;
		// Stores the sweep position so cameraOriginalMovePos can return to it after the result
		// sequence.
		originalCameraPos = gameObject.transform.position;
		iTween.MoveTo(gameObject,iTween.Hash("position",rubbishViewPos[Index].position,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));

		cameraActionBool = true;
		// Marks this target as a success: it triggers SuccessSe, the hoover fly-out and a success
		// voice. The flower and butterfly targets set it false instead, which gives the fail
		// sound.
		hooverBool = true;

		StopCoroutine("CameraMoveCheck");
		StartCoroutine("CameraMoveCheck");
	}

	void cameraActionFlower(int Index)
	{
		CameraMoveStop();
		selectNum = Index;
		
		flowerAndFlyBool = false;
		
		originalCameraPos = gameObject.transform.position;
		iTween.MoveTo(gameObject,iTween.Hash("position",rubbishViewPos[Index].position,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));
		
		cameraActionBool = true;
		hooverBool = false;
		
		StopCoroutine("CameraMoveCheck");
		StartCoroutine("CameraMoveCheck");
	}

	void cameraActionButterFly(int Index)
	{
		CameraMoveStop();
		selectNum = Index;


		flowerAndFlyBool = true;
		
		originalCameraPos = gameObject.transform.position;
		iTween.MoveTo(gameObject,iTween.Hash("position",rubbishViewPos[Index].position,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));
		
		cameraActionBool = true;
		hooverBool = false;
		
		StopCoroutine("CameraMoveCheck");
		StartCoroutine("CameraMoveCheck");
	}

	void FlowerAndflySound()
	{
		if(hooverBool) return;

		// Gives 0 or 1, so both sound arrays need at least two entries.
		int ran = Random.Range(0,2);

		if(!flowerAndFlyBool)
		{
			flowerSound[ran].SetActive(true);
		}
		else
		{
			buffterFlaySound[ran].SetActive(true);
		}
	}

	void EndAction()
	{
		// Freezes FixedUpdate's sweep for good; no shown code clears it.
		endStopBool = true;
	}
	
	void CameraMoveStart(int Index)
	{
		CameraMoveStop();

		stopLeftRightBool = false;
		hooverMoveSound.SetActive(true);
	}

	void CameraReMoveStart(int Index)
	{
		CameraMoveStop();
		stopLeftRightBool = false;
		hooverMoveSound.SetActive(true);
	}

	void CameraMoveStop()
	{
		cameraMoveBool = false;
		cameraReMoveBool = false;
		
		stopLeftRightBool = true;
		
		hooverMoveSound.SetActive(false);
		effClenaUp.SetActive(false);
		
		// Cancels any running iTween tween on the camera, such as a return move still in progress.
		iTween.Stop(gameObject);
	}
	
	void GuideMoveAction()
	{
		originalCameraPos = gameObject.transform.position;

		iTween.MoveTo(gameObject,iTween.Hash("position",guideViewPos.position,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));
	}

	void GuideMoveEndCameraAction()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",originalCameraPos,"time",1.0f,"easetype",iTween.EaseType.easeInExpo));
	}

	IEnumerator CameraMoveCheck()
	{
		while (true) 
		{
			if(cameraMoveBool)
			{
				if(!LeftAndRightBool)
				{
					// CameraMoveStart calls CameraMoveStop, which clears cameraMoveBool. So this
					// pair runs once, about 30.2 s, and the loop then falls through to the other
					// branches.
					CameraMoveStart(1);
					yield return new WaitForSeconds (15.1f);
					CameraMoveStart(0);
					yield return new WaitForSeconds (15.1f);
				}
				else
				{
					CameraMoveStart(0);
					yield return new WaitForSeconds (15.1f);
					CameraMoveStart(1);
					yield return new WaitForSeconds (15.1f);
				}
			}
			else if(cameraGuideBool)
			{
				cameraGuideBool = false;
				
				yield return new WaitForSeconds (3.0f);
				
				CameraMoveStop();
				
				yield return new WaitForSeconds (2.1f);
			}

			else if(cameraActionBool)
			{
				cameraActionBool = false;
				
				// Waits for the 1.0 s zoom tween to reach the target before playing the result.
				yield return new WaitForSeconds (1.1f);

				if(hooverBool)
				{
					SuccessSe.SetActive(true);
				}
				else
				{
					failSe.SetActive(true);
				}

				HooverMoveActionPos();
				
				yield return new WaitForSeconds (1.1f);
				
				FlowerAndflySound();
				yield return new WaitForSeconds (1.0f);

				if(hooverBool)
				{
					// The first success plays no voice. Random.Range(0,3) picks index 0 to 2 on
					// later successes, so SuccessSound needs three entries.
					if(selectCount != 0)
					{
						int ran = Random.Range(0,3);
						SuccessSound[ran].SetActive(true);
					}

					selectCount++;
				}
				
				HooverMoveOriginalPos();
				
				yield return new WaitForSeconds (1.1f);
				
				// Returns over 0.5 s; the 0.6 s wait lets that finish before the sweep resumes.
				cameraOriginalMovePos();
				
				yield return new WaitForSeconds (0.6f);
				
				if(selectNum >= 4)
				{
					CameraReMoveStart(0);
				}
				else
				{
					CameraReMoveStart(1);
				}
			}

			else if(cameraReMoveBool)
			{
				cameraReMoveBool = false;
				
				if(LeftAndRightBool)
				{
					yield return new WaitForSeconds (reStartNum+0.1f);
					CmeraActionStart();
				}
				else
				{
					yield return new WaitForSeconds (reStartNum+0.1f);
					CmeraActionStart();
				}
			}
			
			yield return null;// update
		}
	}
}
