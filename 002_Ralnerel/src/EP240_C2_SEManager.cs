/*
 * Plays voice cues by activating their GameObjects, with hints chosen at random from CS_Hints.
 */
using UnityEngine;

public class EP240_C2_SEManager : MonoBehaviour {

	public GameObject CS_Guide;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Play_CS_Guide() 
	{
		CS_Guide.SetActive(true);
	}
	
	public void Play_CS_Hints() 
	{
		// The integer Random.Range excludes its upper bound, so idx runs from 0 to Length - 1.
		int idx = Random.Range(0, CS_Hints.Length);
		CS_Hints[idx].SetActive(true);
	}
	
	public void Play_CS_Clear() 
	{
		CS_Clear.SetActive(true);
	}
}
