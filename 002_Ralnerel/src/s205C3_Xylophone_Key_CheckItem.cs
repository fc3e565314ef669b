/*
 * Shows one xylophone key's state. SetSuccess switches to the pressed image for half a second and
 * can play the key's sound. SetGuide shows the guide image, and SetGuideAuto shows it for one
 * second. After SetGuideAuto has run once, presses no longer hide the guide.
 */
using UnityEngine;
using System.Collections;

public class s205C3_Xylophone_Key_CheckItem : MonoBehaviour
{

	public AudioSource sound_key;
	public GameObject img_press;
	public GameObject img_normal;
	public GameObject img_guide;

	bool bGuideAutoMode = false;

	GameObject effectClone;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SetSuccess(bool bSoundOn)
	{
        // Restarting the coroutine keeps the key pressed until 0.5 seconds after the last of
        // several quick presses.
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
        img_normal.SetActive(false);
        img_press.SetActive(true);

        if (!bGuideAutoMode)
        {
            img_guide.SetActive(false);
        }

		if (bSoundOn) {
			sound_key.Play ();
		}
	}
	
	IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(0.5f);
        img_press.SetActive(false);
        img_normal.SetActive(true);
	}

	public void SetGuide() {
		img_guide.SetActive (true);
	}

	public void SetGuideAuto() {
		bGuideAutoMode = true;

		StopCoroutine("GuideTimeCheck");
		StartCoroutine("GuideTimeCheck");		
	}

	IEnumerator GuideTimeCheck()
	{
        img_guide.SetActive(true);
        yield return new WaitForSeconds(1f);
        img_guide.SetActive(false);
	}
}
