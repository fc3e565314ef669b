// EP225_C1's sound effects, played by EP225_C1_UIManager.
using UnityEngine;

public class EP225_C1_SEManager : MonoBehaviour 
{
	public GameObject SE_TouchEnable;
	public GameObject SE_Away;

	public void PlaySE_TouchEnable()
	{
		SE_TouchEnable.audio.Play();
	}

	public void PlaySE_Away()
	{
		SE_Away.audio.Play();
	}
}
