/*
 * Holds the cutscene objects, sound sources and effects of a scene, and lets other scripts start
 * them with one call. Most Play_ methods just activate an object; the single-object ones also
 * return it, so a caller can watch it until it switches itself off. The plural pickers activate
 * one random element of their array. Heart, sun-shine and ShowObject effects use coroutines to
 * hide or destroy themselves after fixed delays.
 */
using UnityEngine;
using System.Collections;

public class EP230_C2_SEManager : MonoBehaviour {

	public GameObject CS_Guide;
	public GameObject[] CS_Guide_Boots;
	public GameObject[] CS_Guide_Dragon;
	public GameObject CS_Start;
	public GameObject CS_Free;

	public GameObject[] CS_Fails;
	public GameObject[] CS_Successs;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;

	public GameObject SE_Touch;
	public GameObject SE_Touched;
	public GameObject SE_Fail;

	public GameObject EFF_Heart;
	public GameObject[] Eff_TouchHand;
	public GameObject Eff_SunShine;

	public Transform[] SunShinePosition;

	public GameObject[] ShowObject;

	public GameObject BGM;

	public GameObject Play_CS_Guide()
	{
		CS_Guide.SetActive (true);
		// The caller gets the object back so it can poll activeSelf to know when the clip is over.
		return CS_Guide;
	}

	public GameObject Play_CS_Guide_Boots(int nIndex)
	{
		CS_Guide_Boots[nIndex].SetActive (true);
		return CS_Guide_Boots [nIndex];
	}

	public GameObject Play_CS_Guide_Dragon(int nIndex)
	{
		CS_Guide_Dragon[nIndex].SetActive (true);
		return CS_Guide_Dragon [nIndex];
	}

	public GameObject Play_CS_Start()
	{
		CS_Start.SetActive (true);
		return CS_Start;
	}

	public GameObject Play_CS_Free()
	{
		CS_Free.SetActive (true);
		return CS_Free;
	}

	public void Play_CS_Fails ()
	{
		// The upper bound is exclusive, so any element can be picked and none is out of range.
		int nRand = Random.Range (0, this.CS_Fails.Length);
		this.CS_Fails [nRand].SetActive (true);
	}

	public void Play_CS_Successs ()
	{
		int nRand = Random.Range (0, this.CS_Successs.Length);
		this.CS_Successs [nRand].SetActive (true);
	}

	public void Play_CS_Hints ()
	{
		int nRand = Random.Range (0, this.CS_Hints.Length);
		this.CS_Hints [nRand].SetActive (true);
	}

	public GameObject Play_CS_Clear ()
	{
		CS_Clear.SetActive (true);
		return CS_Clear;
	}

	public void Play_SE_Touch()
	{
		SE_Touch.audio.Play ();
	}

	public void Play_SE_Touched()
	{
		SE_Touched.audio.Play ();
	}

	public void Play_SE_Fail()
	{
		SE_Fail.audio.Play ();
	}

	public void Show_Eff_Heart()
	{
		EFF_Heart.SetActive (true);
		// The coroutine stops the particles and hides the heart 2 seconds later. Calling this
		// again before then starts a second timer.
		StartCoroutine ("EffHeartCoroutine");
	}

	IEnumerator EffHeartCoroutine()
	{
		yield return new WaitForSeconds(2f);
		EFF_Heart.particleSystem.Stop ();
		EFF_Heart.SetActive (false);
	}

	public void ShowTouchHand(int nIndex)
	{
		// Any index at or past the end shows every hand; for example, with 3 hands,
		// ShowTouchHand(3) shows all of them. A negative index would throw.
		if (nIndex < Eff_TouchHand.Length)
		{
			Eff_TouchHand[nIndex].SetActive(true);
		}
		else
		{
			foreach (GameObject hand in Eff_TouchHand) {
				hand.SetActive (true);
			}
		}
	}

	public void HideTouchHand(int nIndex)
	{
		// This mirrors ShowTouchHand: an index past the end hides all hands.
		if (nIndex < Eff_TouchHand.Length)
		{
			Eff_TouchHand[nIndex].SetActive(false);
		}
		else
		{
			foreach (GameObject hand in Eff_TouchHand) {
				hand.SetActive (false);
			}
		}
	}

	public void PlayBGM()
	{
		BGM.audio.Play ();
	}

	public void StopBGM()
	{
		BGM.audio.Stop ();
	}

	public void ShowSunShine()
	{
		// Each call makes a new clone, moves it over 2 seconds toward a random SunShinePosition
		// and destroys it after 2.5 seconds, so overlapping calls give separate effects.
		GameObject sunShine = Instantiate (Eff_SunShine) as GameObject;
		sunShine.SetActive (true);
		int nRandoms = Random.Range (0, SunShinePosition.Length);
		iTween.MoveTo (sunShine, SunShinePosition[nRandoms].transform.position, 2f);
		StartCoroutine ("EffSunShineCoroutine", sunShine);
	}

	IEnumerator EffSunShineCoroutine(GameObject eff)
	{
		yield return new WaitForSeconds(2.5f);
		eff.SetActive(false);
		DestroyObject (eff);
	}

	/// <summary>
	/// This returns true and does nothing if the object is already showing. Otherwise it shows the
	/// object, schedules its hiding 2 seconds later and returns false.
	/// </summary>
	public bool ShowTime(int nIndex)
	{
		if (ShowObject[nIndex].activeSelf)
		{
			return true;
		}

		ShowObject[nIndex].SetActive (true);
		StartCoroutine ("ShowTimeCoroutine", ShowObject[nIndex]);
		return false;
	}

	IEnumerator ShowTimeCoroutine(GameObject showobj)
	{
		yield return new WaitForSeconds(2f);
		showobj.SetActive (false);
	}
}
