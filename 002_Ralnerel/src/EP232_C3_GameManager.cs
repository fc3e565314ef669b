/*
 * Holds the active drawer index nStep and forwards each game message by SendMessage to
 * BatteryDrawers[nStep]. MoveCamera advances to the next drawer: past the last one it plays the
 * clear voice, otherwise it tweens GameCamera to the matching CameraPositions entry in 1 s, then
 * MoveCameraComplete and StartGameStep start that drawer.
 */
using UnityEngine;

public class EP232_C3_GameManager : MonoBehaviour {
    public GameObject SEManager;

    //카메라 이동 
    public GameObject GameCamera;
    public GameObject[] CameraPositions;

    /// <summary>
    /// Indexed by nStep like CameraPositions, so CameraPositions needs at least as many entries.
    /// </summary>
    public GameObject[] BatteryDrawers;

    public GameObject[] AddHands;

    /// <summary>
    /// Starts at 0 and only MoveCamera raises it.
    /// </summary>
    public int nStep;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MoveCamera()
    {
        ++nStep;

        // With 3 drawers, the call that raises nStep to 3 plays the clear voice instead of moving.
        if (nStep >= BatteryDrawers.Length)
        {
            Debug.Log("Clear Game");
            SEManager.SendMessage("Play_CS_Clear");
            return;
        }

        SEManager.SendMessage("Play_SE_MoveCamera");
        iTween.MoveTo(GameCamera, CameraPositions[nStep].transform.position, 1f);
        iTween.RotateTo(GameCamera, iTween.Hash("rotation", CameraPositions[nStep].transform.eulerAngles, "time", 1f,
            "oncomplete", "MoveCameraComplete", "oncompletetarget", gameObject));
    }

    public void MoveCameraComplete()
    {
        StartGameStep();
    }

    public void StartGameStep()
    {
        // The drawer begins in Clear with its input on.
        BatteryDrawers[nStep].SendMessage("StartChangeBattery");
    }

    public void ClearOldBattery()
    {
        BatteryDrawers[nStep].SendMessage("ClearOldBattery");
    }

    public void ClearCompleteBattery()
    {
        Debug.Log("Receive ClearCompleteBattery");
    }

    public void OpenCover(string strIndex)
    {
        BatteryDrawers[nStep].SendMessage("OpenCover", strIndex);
    }
    public void GuideChangeBattery()
    {
        BatteryDrawers[nStep].SendMessage("GuideChangeBattery");
    }

    public void GuideChangeBatteryComplete()
    {
        Debug.Log("Receive ClearCompleteBattery");
        SEManager.SendMessage("Play_CS_Start");
    }

    // 1-11 새건전지 수 세기관련 함수호출
    public void CountBeforeBatteriesComplete()
    {
        Debug.Log("Receive CountBeforeBatteriesComplete");
        BatteryDrawers[nStep].SendMessage("CountBeforeBatteries");
    }

    public void ChangedBatteriesCount()
    {
        // Passes the step index to the stage-clear voice line. The first step gives 0.
        int nCount = nStep;
        SEManager.SendMessage("Play_CS_StageClearCount", nCount.ToString());
    }

    //1-12 새건전지 카운트 5칸 및 총 5칸 
    public void CountChangedBatteries()
    {
        BatteryDrawers[nStep].SendMessage("CountChangedBatteries");
    }

    public void ClearCountNumber()
    {
        BatteryDrawers[nStep].SendMessage("ClearCountNumber");
    }

    public void CloseSocket()
    {
        BatteryDrawers[nStep].SendMessage("CloseSocket");
    }

    public void ShowAddHand()
    {
        foreach (GameObject hand in AddHands)
        {
            hand.SetActive(true);
        }
    }

    public void StartAddNewBatteries()
    {
        BatteryDrawers[nStep].SendMessage("StartAddNewBatteries");
    }
}
