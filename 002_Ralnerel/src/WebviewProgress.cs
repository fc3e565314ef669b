/*
 * Spins indicatorGob by vct3 degrees every frame for durationTime seconds and then destroys its
 * own GameObject; Initialization stops both the spin and the timer.
 */
using UnityEngine;
using System.Collections;

public class WebviewProgress : MonoBehaviour {

	public GameObject indicatorGob;

	public float value;

	public bool checkingValue;

	public float durationTime = 8.0f;

	public Vector3 vct3 = new Vector3 (0, 0, 10);

	// Use this for initialization
	void Start () 
	{
		checkingValue = false;
		StartCoroutine ("StartAni");
	}

	IEnumerator StartAni()
	{
		checkingValue = true;

		yield return new WaitForSeconds (durationTime);

		checkingValue = false;

		Destroy (this.gameObject);
	}

	
	// Update is called once per frame
	void Update () 
	{
		if (checkingValue)
		{
			indicatorGob.transform.Rotate (vct3);
		}
	}

	public void Initialization()
	{
		checkingValue = false;
		// Stopping by name works because StartAni was started with the string overload.
		StopCoroutine ("StartAni");
	}

	void OnDestroy()
	{
		Initialization ();
	}
}
