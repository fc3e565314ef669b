/*
 * Holds cut scene objects, sound sources and effect prefabs and exposes one call per event. A cut
 * scene starts when its object is activated. PlayGuide and PlayScar return that object so a caller
 * can wait for it to deactivate. The Effect methods play a sound and place a new, active prefab
 * copy at the given point.
 */
using UnityEngine;

public class EP221_C3_1_CutScenes : MonoBehaviour
{
	public GameObject Guide_CutScene;
	public GameObject Hand_CutScene;
	public GameObject Knee_CutScene;
	public GameObject Cold_CutScene;
	
	public GameObject[] Scar_CutScene;
	
	public GameObject[] Hint_CutScene;
	
	public GameObject Clear_CutScene;
	
	public GameObject SE_Cure;
	public GameObject SE_Away;
	public GameObject SE_Syringe;
	public GameObject SE_Touch;
	public GameObject SE_Fail;

	public GameObject Eff_Cure;
	public GameObject Eff_Syringe;
	
	public GameObject PlayGuide()
	{
		Guide_CutScene.SetActive(true);
		
		return Guide_CutScene;
	}
	
	public GameObject PlayScar(int scarNum)
	{
		Scar_CutScene[scarNum].SetActive(true);
		
		return Scar_CutScene[scarNum];
	}

	public void PlayHand()
	{
		Hand_CutScene.SetActive(true);
	}
	
	public void PlayKnee()
	{
		Knee_CutScene.SetActive(true);	
	}

	public void PlayCold()
	{
		Cold_CutScene.SetActive(true);	
	}

	public void PlayHint()
	{
		// Random.Range with int bounds excludes the upper bound, so any index from 0 to Length-1
		// can come up, including a hint that is already active.
		int nrandomHint = Random.Range(0, Hint_CutScene.Length);
		Hint_CutScene[nrandomHint].SetActive(true);
	}
	
	public void PlayClear()
	{
		Clear_CutScene.SetActive(true);	
	}
	
	public void PlayCure()
	{
		SE_Cure.audio.Play();
	}
	
	public void PlayAway()
	{
		SE_Away.audio.Play();
	}
	
	public void PlaySyringe()
	{
		SE_Syringe.audio.Play();
	}
	
	public GameObject EffectCure(Vector3 effPos)
	{
		PlayCure();
		
		// Each call makes a new copy and returns it to the caller.
		GameObject prefabCure = Instantiate(Eff_Cure) as GameObject;
		prefabCure.transform.position = effPos;
		prefabCure.SetActive(true);
		
		return prefabCure;
	}
	
	public GameObject EffectSyringe(Vector3 effPos)
	{
		PlaySyringe();
		
		GameObject prefabSyringe = Instantiate(Eff_Syringe) as GameObject;
		prefabSyringe.transform.position = effPos;
		prefabSyringe.SetActive(true);
		
		return prefabSyringe;
	}
	
	public void PlayTouch()
	{
		SE_Touch.audio.Play();
	}
	
	public void PlayFail()
	{
		SE_Fail.audio.Play();
	}
}
