/*
 * Places m_obj at one of three random spots at start and records the index under the
 * "102_Position" PlayerPrefs key for later steps to read. It also starts sound sensing on the
 * QuickMenu's MicComponent and runs TimeCheck already armed. ActionPlay drops the acorn, or makes
 * the actor jump, at once, and after delayTime f_obj is moved above the chosen spot.
 */
using UnityEngine;
using System.Collections;

public class RandomPosition1 : MonoBehaviour
{
	public  ActorBase	actor;

	public	GameObject	movePosition;
	public	ActorChar	moveCharacter;
	public	bool		bJumpMode;
	public	float		movespeed = 4f;

	public	float		delayTime;

	public	bool		bSuccessAction = true;

	private	bool		bActionStart;
	public GameObject[] pos;
	public GameObject m_obj;
	public GameObject f_obj;
	int posIndex;

	public GameObject pluginObj;
	MicComponent micCom;
	private float time;
	public float oldTime;

	public Vector3 f_acornPosition;
	public GameObject AcornDown;
	public AudioClip sound_AcornDown;

	void Start()
	{
		actor.Rotate(actor.transform.rotation.eulerAngles);

		GameObject quickMenu = GameObject.FindGameObjectWithTag("QuickMenu");
		micCom = quickMenu.GetComponent<MicComponent>();
		micCom.StartSoundSenser(1,100);
		oldTime = Time.time;

		// Int Random.Range excludes 3, so posIndex is 0, 1 or 2 and pos needs at least three
		// entries.
		posIndex = Random.Range (0, 3);
		m_obj.transform.position = pos[posIndex].transform.position;
		PlayerPrefs.SetInt ("102_Position", posIndex);
		PlayerPrefs.Save ();

		// Only x comes from the chosen spot; f_obj keeps its own height and depth.
		f_acornPosition = new Vector3 (pos[posIndex].transform.position.x, f_obj.transform.position.y, f_obj.transform.position.z);

		bActionStart = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void Update ()
	{
	}

	void ResetData()
	{
		actor.Rotate(actor.transform.rotation.eulerAngles);
	}

	IEnumerator TimeCheck()
	{
		while (true)
		{
			if (bActionStart == true)
			{
				// The action runs at once; only the repositioning of f_obj waits for delayTime.
				ActionPlay();
				yield return new WaitForSeconds(delayTime);

				f_obj.transform.position = f_acornPosition;
				bActionStart = false;
			}

			yield return null;
		}
	}

	public void StartSuccessAction()
	{
		if (bSuccessAction == true)
		{
			bActionStart = true;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	public void StartFailAction()
	{
		if (bSuccessAction == false)
		{
			bActionStart = true;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ActionPlay()
	{
		Debug.Log("CbActionItem_ActorMove ActionPlay");

		if (bJumpMode)
		{
			actor.JumpTo(moveCharacter.transform.position, movespeed);
		}
		else
		{
		
			AcornDown.SetActive (true);
			if(sound_AcornDown)
				AudioSource.PlayClipAtPoint(sound_AcornDown, Vector3.zero);
		}
	}
}
