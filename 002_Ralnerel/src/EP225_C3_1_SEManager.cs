using System;
using UnityEngine;
using Facebook;

public class EP225_C3_1_SEManager : MonoBehaviour
{
	//Open CutScene
	//---start&end
	//---pritevio&boots frame
	//---success same and different frame
	public GameObject[] CS_Guide;
	//Play voice again when User hasn't touch for some seconds
	public GameObject[] CS_PritevioHint;
	public GameObject[] CS_BootsHint;
	
	//Open CutScene
	//frame open and touch change
	public GameObject[] CS_PritevioSelect;
	public GameObject[] CS_BootsSelect;
	
	public GameObject[] CS_Clear;
	//play light effection around target
	public GameObject[] Eff_Touch;
	public GameObject Eff_Select;
	
	//SE and Eff are not necessary
	public GameObject SE_Touch;
	public GameObject SE_Select;
	
	public GameObject SE_Appear;
	
	public GameObject SE_Away;
	//open another scene;
	public GameObject LoadScene;
	
	//Play Each Step of 3 steps
	public GameObject PlayGuide(int nIndex)
	{
		CS_Guide[nIndex].SetActive(true);
		return CS_Guide[nIndex];
	}
	
	public void PlayHint(int nIndex)
	{
		// The random index is taken from the Pritevio array length, so the Boots hint array needs at
		// least that many entries. Any step other than 1 or 2 plays nothing.
		int nRand = UnityEngine.Random.Range(0,CS_PritevioHint.Length);
		if(nIndex == 1)
		{
			CS_PritevioHint[nRand].SetActive(true);
		}
		else if(nIndex == 2)
		{
			CS_BootsHint[nRand].SetActive(true);
		}
	}
	
	public GameObject PlaySelect(int nIndex)
	{
		int nRand = UnityEngine.Random.Range(0,CS_PritevioSelect.Length);
		if(nIndex==1)
		{
			CS_PritevioSelect[nRand].SetActive(true);
			return CS_PritevioSelect[nRand];
		}
		else
		{
			// For Boots the step number is used as the index instead of the random value.
			CS_BootsSelect[nIndex].SetActive(true);
			return CS_BootsSelect[nIndex];
		}
		
	}
	
	public GameObject PlayClear(int nIndex)
	{
		CS_Clear[nIndex].SetActive(true);
		return CS_Clear[nIndex];
	}
	//play effect around the photo
	public void StartEffTouch(GameObject[] Effobj)
	{
		// Effects are matched to targets by index, so Effobj needs at least as many entries as
		// Eff_Touch.
		for(int i = 0; i < Eff_Touch.Length; i++)
		{
			Eff_Touch[i].transform.position = new Vector3(Effobj[i].transform.position.x,Effobj[i].transform.position.y,Eff_Touch[i].transform.position.z);
			Eff_Touch[i].SetActive(true);
		}
		SE_Touch.audio.Play();
	}
	
	public void StopEffTouch()
	{
		foreach(GameObject Eff in Eff_Touch)
		{
			Eff.SetActive(false);
		}
		SE_Select.audio.Play();
		// A new selection effect is created on every pick and is never removed here.
		GameObject SelectEff = Instantiate(Eff_Select) as GameObject;
		SelectEff.SetActive(true);
	}
	
	public void PlayAway()
	{
		SE_Away.audio.Play();
	}
	
	public void PlayAppear()
	{
		SE_Appear.audio.Play();
	}
	
	public void NextScene()
	{
		LoadScene.SetActive(true);
	}
}
