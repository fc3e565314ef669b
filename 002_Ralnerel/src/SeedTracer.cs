/*
 * Counts SandDummy objects entering this trigger: each loses its collider and renderer, shows its
 * first child and bounces up to y 0.25. Dialogs appear at 15 and 30; from 40 the trigger disables
 * itself and shows the end dialog after 3 s.
 */
using UnityEngine;
using System.Collections;

public class SeedTracer : MonoBehaviour
{
	public GameObject Dialog_Success01;
	public GameObject Dialog_Success02;
	public GameObject Dialog_End;

	int seedCount;

	public AudioSource Snd_Grow;

	
	void OnTriggerEnter(Collider target)
	{
		if (target.gameObject.name.Equals("SandDummy"))
		{
			// Disabling the entering collider keeps the same dummy from counting twice.
			target.enabled = false;
			target.gameObject.renderer.enabled = false;
			target.transform.GetChild(0).gameObject.SetActive(true);
			iTween.MoveTo(target.gameObject, iTween.Hash("y", 0.25f, "time", 2.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic));
			Snd_Grow.Play();
			seedCount++;

			if (seedCount == 15)
			{
				Dialog_Success01.SetActive(true);
			}
			else if (seedCount == 30)
			{
				Dialog_Success02.SetActive(true);
			}
			else if (seedCount >= 40)
			{
				this.collider.enabled = false;
				Debug.Log("Clear");
				StartCoroutine(Clear());

			}
		}


    }

	IEnumerator Clear()
	{
		yield return new WaitForSeconds(3f);

        Dialog_End.SetActive(true);
	}
}
