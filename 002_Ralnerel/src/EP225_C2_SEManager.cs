/*
 * Starts the game's cutscenes, sounds and effects by activating scene objects. Cutscene methods
 * return the object they turned on, so the caller can wait until it goes inactive again. Sound
 * methods play the AudioSource on their object through the legacy audio shortcut. Effect methods
 * either clone a prefab or re-activate a fixed object.
 */
using UnityEngine;

public class EP225_C2_SEManager : MonoBehaviour 
{
	public GameObject[] Guide_CutScene;
	public GameObject[] Start_CutScene;
	public GameObject OneTwoThree_CutScene;
	public GameObject[] Hint_CutScene;
	public GameObject[] Success_Pig_CutScene;
	public GameObject[] Success_Male_CutScene;
	public GameObject[] Success_Female_CutScene;
	public GameObject Clear_CutScene;

	public GameObject SE_Fail;
	public GameObject SE_Camera;
	public GameObject SE_FindPig;
	public GameObject SE_TouchEnable;
	public GameObject SE_ImageComplete;

	public GameObject EFF_Success;
	public GameObject EFF_CameraShutter;
	public GameObject EFF_CameraFlash;
	public GameObject EFF_CameraFrame;

	/// <summary>
	/// The index ranges come from the callers: guide 0 to 2, start 0 to 3, hint 0 to 1, pig success
	/// 0 to 1, and male and female success 0 to 1.
	/// </summary>
	public GameObject PlayGuide(int nIndex)
	{
		Guide_CutScene[nIndex].SetActive(true);
		return Guide_CutScene[nIndex];
	}

	public GameObject PlayStart(int nIndex)
	{
		Start_CutScene[nIndex].SetActive(true);
		return Start_CutScene[nIndex];
	}

	public void PlayHint(int nHintNum)
	{
		Hint_CutScene[nHintNum].SetActive(true);
	}

	public GameObject PlaySuccessPig(int nPigNum)
	{
		Success_Pig_CutScene[nPigNum].SetActive(true);
		return Success_Pig_CutScene[nPigNum];
	}
	
	public GameObject PlaySuccessMale(int nPigNum)
	{
		Success_Male_CutScene[nPigNum].SetActive(true);
		return Success_Male_CutScene[nPigNum];
	}

	public GameObject PlaySuccessFemale(int nPigNum)
	{
		Success_Female_CutScene[nPigNum].SetActive(true);
		return Success_Female_CutScene[nPigNum];
	}
	
	public GameObject PlayOneTwoThree()
	{
		OneTwoThree_CutScene.SetActive(true);
		return OneTwoThree_CutScene;
	}

	public void PlayClear()
	{
		Clear_CutScene.SetActive(true);
	}

	public void PlayFindPig()
	{
		SE_FindPig.audio.Play();
	}

	public void PlayFail()
	{
		SE_Fail.audio.Play();
	}

	public void PlayCamera()
	{
		SE_Camera.audio.Play();
	}

	public GameObject PlayEffSuccess(Vector3 pos)
	{
		// Each call makes a new copy, placed 0.1 lower in z than the given point.
		GameObject Eff_Child = Instantiate(EFF_Success) as GameObject;
		Eff_Child.transform.position = new Vector3(pos.x, pos.y, pos.z-0.1f);
		Eff_Child.SetActive(true);
		return Eff_Child;
	}

	public void PlayTouchEnable()
	{
		SE_TouchEnable.audio.Play();
	}

	public void PlayImageComplete()
	{
		SE_ImageComplete.audio.Play();
	}

	public void PlayCameraShutter()
	{
		// Turning the shutter off then on runs its activation again so each shot restarts it, and
		// the frame is hidden together with the shot.
		EFF_CameraShutter.SetActive(false);
		EFF_CameraShutter.SetActive(true);
		HideCameraFrame();
	}

	public void PlayCameraFlash()
	{
		EFF_CameraFlash.SetActive(false);
		EFF_CameraFlash.SetActive(true);
	}

	public void ShowCameraFrame()
	{
		EFF_CameraFrame.SetActive(true);
		// Slides the frame in from 10 units lower over 0.5 s.
		iTween.MoveFrom(EFF_CameraFrame, iTween.Hash("y", (EFF_CameraFrame.transform.position.y-10f), "time", 0.5f));
	}
	
	public void HideCameraFrame()
	{
		EFF_CameraFrame.SetActive(false);
	}
}
