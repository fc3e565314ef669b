/*
 * Holds the scene's clip objects and sound carriers and starts them on request. Each Play_CS
 * method activates one GameObject and returns it, so the caller can watch or disable it. The fail,
 * success and hint groups pick a random element, while the count groups map a number onto an array
 * slot. The Play_SE methods play the AudioSource on the assigned GameObject. Nothing in this class
 * deactivates or stops what it starts.
 */
using UnityEngine;

public class EP230_C3_SEManager : MonoBehaviour {
	
	public GameObject[] CS_Guides;
	
	public GameObject[] CS_Fails;
	public GameObject[] CS_Successs;
	public GameObject[] CS_Hints;
	
	public GameObject[] CS_CountNumbers;
	public GameObject[] CS_LastCountNumbers;
	
	public GameObject[] CS_CountResults;
	
	/// <summary>
	/// Indexed three levels deep by Play_CS_GameResults: first the step, then SecondStep_Obj, then
	/// Obj.
	/// </summary>
	public ThirdStepArray[] CS_GameResults;
	public GameObject CS_Clear;
	
	public GameObject SE_Appear;
	public GameObject SE_DisAppear;

	
	public GameObject SE_NextStep;
	public GameObject SE_Strong;
	
	public GameObject SE_DragFail;
	public GameObject SE_DragStart;
	
	public GameObject Eff_GuideHand;

	
	
	// Use this for initialization
	void Start () {
	
	}
	
	/**************************************
		SE Object
	**************************************/
	//----------------------
	//	CS_Guides
	//----------------------
	public GameObject Play_CS_Guides(int nIndex)
	{
		// There is no range check, so nIndex must lie within CS_Guides.
		CS_Guides[nIndex].SetActive(true);
		return CS_Guides[nIndex];		
	}
	
	
	//----------------------
	//	CS_Fail
	//----------------------
	public GameObject Play_CS_Fails()
	{
		// The integer Random.Range excludes its maximum, so any element from 0 to Length-1 can be
		// picked; an empty array makes the index access throw.
		int rand = Random.Range(0, CS_Fails.Length);
		
		CS_Fails[rand].SetActive(true);
		return CS_Fails[rand];		
	}
	
	//----------------------
	//	CS_Success
	//----------------------
	public GameObject Play_CS_Successs()
	{
		int rand = Random.Range(0, CS_Successs.Length);
		
		CS_Successs[rand].SetActive(true);
		return CS_Successs[rand];
	}
	
	//----------------------
	//	CS_Hint
	//----------------------
	public GameObject Play_CS_Hints()
	{
		int rand = Random.Range(0, CS_Hints.Length);
		
		CS_Hints[rand].SetActive(true);
		return CS_Hints[rand];	
	}
	
	//----------------------
	//	CS_CountNumbers
	//----------------------
	public GameObject Play_CS_CountNumbers(int nIndex, int nLastNumber)
	{
		// nIndex is one-based. Numbers below nLastNumber use the regular clips, and nLastNumber or
		// above get the last clip for nLastNumber. For example, with nLastNumber 5, an nIndex of 3
		// gives CS_CountNumbers[2], and 5 or 6 give CS_LastCountNumbers[4].
		if(nIndex < nLastNumber)
		{
			CS_CountNumbers[nIndex-1].SetActive(true);
			return CS_CountNumbers[nIndex-1];
		}
		else
		{
			return Play_CS_LastCountNumbers(nLastNumber);
		}
	}
	
	//----------------------
	//	CS_LastCountNumbers
	//----------------------
	public GameObject Play_CS_LastCountNumbers(int nIndex)
	{
		// One-based like Play_CS_CountNumbers, so an nIndex of 1 selects element 0.
		CS_LastCountNumbers[nIndex-1].SetActive(true);
		return CS_LastCountNumbers[nIndex-1];
	}
	
	//----------------------
	//	CS_CountResults
	//----------------------
	public GameObject Play_CS_CountResults(int nIndex)
	{
		// Here nIndex is zero-based and clamped to the last clip: with three results, an nIndex of
		// 7 plays element 2.
		if(nIndex >= CS_CountResults.Length)
		{
			CS_CountResults[CS_CountResults.Length-1].SetActive(true);
			return CS_CountResults[CS_CountResults.Length-1];
		}
		else
		{
			CS_CountResults[nIndex].SetActive(true);
			return CS_CountResults[nIndex];
		}
	}
	
	//----------------------
	//	CS_GameResult
	//----------------------
	public GameObject Play_CS_GameResults(int nStep, int RandNum, int nIndex)
	{
		CS_GameResults[nStep].SecondStep_Obj[RandNum].Obj[nIndex].SetActive(true);
		return CS_GameResults[nStep].SecondStep_Obj[RandNum].Obj[nIndex];
	}
	
	//----------------------
	//	CS_Clear
	//----------------------
	public GameObject Play_CS_Clear()
	{
		CS_Clear.SetActive(true);
		return CS_Clear;	
	}
	
	/**************************************
		External SE
	**************************************/
	
	//----------------------
	//	SE_Appear
	//----------------------
	public void Play_SE_Appear()
	{
		// Plays the AudioSource component on the GameObject through the legacy audio shortcut, so
		// the object needs one.
		SE_Appear.audio.Play();
	}
	
	//----------------------
	//	SE_DisAppear
	//----------------------
	public void Play_SE_DisAppear()
	{
		SE_DisAppear.audio.Play();
	}
	
	//----------------------
	//	SE_NextStep
	//----------------------
	public void Play_SE_NextStep()
	{
		SE_NextStep.audio.Play();
	}
	
	//----------------------
	//	SE_StrongOn
	//----------------------
	public void Play_SE_Strong()
	{
		SE_Strong.audio.Play();
	}
	
	//----------------------
	//	SE_DragFail
	//----------------------
	public void Play_SE_DragFail()
	{
		SE_DragFail.audio.Play();
	}
	
	//----------------------
	//	SE_DragStart
	//----------------------
	public void Play_SE_DragStart()
	{
		SE_DragStart.audio.Play();
	}
	//----------------------
	//	Eff_GuideHand
	//----------------------
	public void Show_Eff_GuideHand()
	{
		Eff_GuideHand.SetActive(true);
	}
	
	
	
	
}
