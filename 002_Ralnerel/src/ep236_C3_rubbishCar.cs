/*
 * Drives a truck between eight inner spots and their paired outer spots in response to messages.
 * MoveRangIndex records the chosen inner spot, starts the drive there and restarts TimeCheck.
 * After timed waits, TimeCheck may go on to an outer spot, activates that spot's camera action,
 * reports the spot to mainController with CallBackIndex and shows a success dialog. CheckInside
 * and SettingOutSideIndex set the flags that TimeCheck and the next MoveRangIndex read. The tool
 * messages play tool animations, and DustonPanAction and HooverAction also stop the truck.
 */
using UnityEngine;
using System.Collections;

public class ep236_C3_rubbishCar : MonoBehaviour {

    public Transform[] inSideCirclePos;
    public Transform[] outSideCirclePos;
    public Transform originalMainPos;

    public GameObject[] cameraAction;

    public GameObject cameraOriginalPos;

    public GameObject cleanUpMoveTruckSound;

    public GameObject hooverAni;
    public GameObject brushAni;
    public GameObject dustpanAni;

    public GameObject dustPanAniObj;

    public GameObject mainController;

    public GameObject[] successDialog;

	/// <summary>
	/// One flag per inner spot, indexed like inSideCirclePos; CheckInside sets a flag and
	/// SettingOutSideIndex consumes it.
	/// </summary>
	private bool[] isInSideCheckRubbish = new bool[8];
	
    private bool actionBool;
    private bool stopBool;

    private bool outSideInSideBool;

    private bool brushDelayBool;
    private bool hooverDelayBool;
    private bool dustpanDelayBool;

    private bool moveOutDelayBool;
    private bool moveInDelayBool;

    private int rangIndexInSide;
    private int rangIndexOutSide;

    /// <summary>
    /// Counts MoveRangIndex calls; 0 marks the first selection, and SuccessDialog skips its dialog
    /// while the count is 1.
    /// </summary>
    private int selectCount;

    /// <summary>
    /// The inner spot the truck was last sent to, saved 0.7 s into TimeCheck; a later selection
    /// returns here first if the truck went outside.
    /// </summary>
    private int nowRangIndex;

	private int nowPosIndex;

    // Use this for initialization
    void Start() {
        for (int i = 0; i < 8; i++) { isInSideCheckRubbish[i] = false; }
    }
	
    // Update is called once per frame
	void Update () {
			}

    void CheckInside(int Index) {
        Debug.Log("CheckInside Index ::" + Index);
        isInSideCheckRubbish[Index] = true;
    }

    void ActionStop() {
        iTween.Stop(this.gameObject);
    }

    void SuccessDialog() {
        // selectCount is 1 only during the first selection, which gets no dialog. Spots 3 and 4
        // use dialog 0, spots 0 and 7 use dialog 1, and other spots use a random index from 2 to
        // 4, so successDialog needs five entries.
        if (selectCount != 1) {
            if (rangIndexInSide == 3 || rangIndexInSide == 4) {
                successDialog[0].SetActive(true);
            }
            else if (rangIndexInSide == 0 || rangIndexInSide == 7) {
                successDialog[1].SetActive(true);
            }
            else {
                int randomNumber = Random.Range(2, 5);
                successDialog[randomNumber].SetActive(true);
            }
        }
    }

    void MoveRangIndex(int Index) {
        rangIndexInSide = Index;
        Debug.Log("rangIndexInSide Index ::" + rangIndexInSide);
        mainController.SendMessage("RezenRubbish", SendMessageOptions.DontRequireReceiver);

        // The first selection drives straight to the spot. A later selection also drives straight
        // there if the truck stayed inside; otherwise the truck first returns to nowRangIndex, and
        // TimeCheck's inward branch moves it on to the new spot.
        if (selectCount == 0) {
            selectCount++;
            MoveToInSideAction(Index);

            moveOutDelayBool = true;
            StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
        }
        else {
            selectCount++;

            if (outSideInSideBool) {
                MoveToInSideAction(nowRangIndex);
                moveInDelayBool = true;
                StopCoroutine("TimeCheck");
                StartCoroutine("TimeCheck");
            }
            else {
                MoveToInSideAction(rangIndexInSide);

                moveOutDelayBool = true;
                StopCoroutine("TimeCheck");
                StartCoroutine("TimeCheck");
            }
        }
    }

    void SettingOutSideIndex(int Index) {
        Debug.Log("SettingOutSideIndex Index ::" + Index);

        // An unflagged inner spot k maps to outer spot 2k + (Index - 1), so Index 1 or 2 gives 2k
        // or 2k + 1; for example, spot 3 with Index 2 gives 7. TimeCheck reads this result 1.1 s
        // or 2.2 s after MoveRangIndex.
        if (!isInSideCheckRubbish[rangIndexInSide]) {
            rangIndexOutSide = rangIndexInSide*2+(Index-1);
            Debug.Log("rangIndexOutSide Index ::" + rangIndexOutSide);
            outSideInSideBool = true;
            nowPosIndex = rangIndexOutSide;
			
        }
        else{
            // This branch clears the flag of the current inner spot.
            isInSideCheckRubbish[rangIndexInSide] = false;
            outSideInSideBool = false;
        }
    }

    void BrushAction() {
        Debug.Log("BrushAction");
        brushAni.SetActive(true);
    }

    void DustonPanAction() {
        Debug.Log("DustonPanAction");
        // Unlike BrushAction, this stops the truck's running tweens before the animation starts.
        ActionStop();
        dustpanAni.SetActive(true);
    }

    void HooverAction() {
        Debug.Log("HooverAction");
        ActionStop();
        hooverAni.SetActive(true);
        // Turns the truck by -55 degrees about y over 1 s, relative to its current heading.
        iTween.RotateAdd(this.gameObject, iTween.Hash("y", -55.0f, "time", 1.0f, "easetype", iTween.EaseType.linear));
    }

    void MainCenterMove() {
        Debug.Log("MainCenterMove");
        this.gameObject.transform.LookAt(originalMainPos.position);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", originalMainPos.position, "time", 1.0f, "easetype", iTween.EaseType.linear));
    }

    void MoveToInSideAction(int Index) {
        Debug.Log("MoveToInSideAction Index::" + Index);

        // Turning the sound object off first makes the activation take effect even when the object
        // is already active.
        cleanUpMoveTruckSound.SetActive(false);
        cleanUpMoveTruckSound.SetActive(true);

        this.gameObject.transform.LookAt(inSideCirclePos[Index].position);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", inSideCirclePos[Index].position, "time", 1.0f, "easetype", iTween.EaseType.linear));
    }

    void MoveToOutSideAction(int Index) {
        // An index of -1 means there is no outer spot, and it is ignored.
        if (Index != -1) {
            cleanUpMoveTruckSound.SetActive(false);
            cleanUpMoveTruckSound.SetActive(true);
			
            Debug.Log("MoveToOutSideAction Index::" + Index);

            this.gameObject.transform.LookAt(outSideCirclePos[Index].position);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", outSideCirclePos[Index].position, "time", 0.6f, "easetype", iTween.EaseType.linear));
        }
    }

   /// <summary>
   /// Polls once per frame for one pending move. The outward branch waits 1.1 s for the 1 s drive
   /// inside, then handles the outer move, camera and callback over 3 s more. The inward branch
   /// adds a 1.1 s leg to the new spot and shortens its last wait, so both branches report after
   /// 4.1 s. Each flag is cleared first, and restarting the coroutine cancels a pass that is in
   /// progress.
   /// </summary>
   IEnumerator TimeCheck() {
        while (true) {
            if (moveOutDelayBool) {
                moveOutDelayBool = false;
                yield return new WaitForSeconds(1.1f);
                mainController.SendMessage("RezenRubbish", SendMessageOptions.DontRequireReceiver);
                if (outSideInSideBool) {
                    MoveToOutSideAction(rangIndexOutSide);
                }
                cameraAction[rangIndexInSide].SetActive(true);
                yield return new WaitForSeconds(0.7f);
                // The return point is updated only 0.7 s into the pass, so a restart before then
                // keeps the previous spot.
                nowRangIndex = rangIndexInSide;
                yield return new WaitForSeconds(2.3f);
                mainController.SendMessage("CallBackIndex", rangIndexInSide, SendMessageOptions.DontRequireReceiver);
				cameraOriginalPos.SetActive(true);
                SuccessDialog();
            }
            else if (moveInDelayBool) {
                moveInDelayBool = false;
                yield return new WaitForSeconds(1.1f);
                mainController.SendMessage("RezenRubbish", SendMessageOptions.DontRequireReceiver);
                MoveToInSideAction(rangIndexInSide);
                yield return new WaitForSeconds(1.1f);
                if (outSideInSideBool) {
                    MoveToOutSideAction(rangIndexOutSide);	
                }
                cameraAction[rangIndexInSide].SetActive(true);
                yield return new WaitForSeconds(0.7f);
                nowRangIndex = rangIndexInSide;
                yield return new WaitForSeconds(1.2f);
                mainController.SendMessage("CallBackIndex", rangIndexInSide, SendMessageOptions.DontRequireReceiver);
				cameraOriginalPos.SetActive(true);
                SuccessDialog();
            }
            yield return null;
        }
    }
}
