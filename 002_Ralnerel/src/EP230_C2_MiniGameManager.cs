/*
 * Runs a swipe mini-game in which the player presses on a thorn and drags upward to pull it out.
 * Start launches StartGuide, which waits for two guide objects to switch off and then sets
 * isTouchEnable. Update reads touch input only while that flag is set. A successful swipe clears
 * the flag and starts SuccessStep, which plays effects, hides one scar and counts nStepCount down.
 * SuccessStep then turns touch back on, or shows CS_Clear once no steps remain. After three or
 * fewer steps remain, the main camera also moves to SecondCameraPosition.
 */
using UnityEngine;
using System.Collections;

public class EP230_C2_MiniGameManager : MonoBehaviour {
	public GameObject MainCamera;
	public Transform SecondCameraPosition;

	public GameObject[] CS_Guides;
	public GameObject CS_Clear;
	public GameObject[] CS_Hints;
	public GameObject[] CS_Success;

	public GameObject GuideHand;
	public GameObject Dragon;

	public GameObject[] Thorns;
	public GameObject[] Scars;

	/// <summary>
	/// Thorns still to pull. Each success decrements it and then hides Scars[nStepCount], so
	/// starting at 6 hides Scars[5] first and Scars[0] last. Scars needs at least this many
	/// entries.
	/// </summary>
	public int nStepCount = 6;

	public GameObject[] Eff_Touch;
	public GameObject Eff_Clear;

	public GameObject SE_Touch;
	public GameObject SE_Clear;
	public GameObject SE_Thorn;

	public Camera UICamera;
	private GameObject HitObj;

	private bool isTouchEnable;
	private float fWait_Time;
	private bool isDrag;
	private Vector3 vFirstTouchPosition;


	// Use this for initialization
	void Start () {
		MainCamera.SetActive(true);
		StartCoroutine("StartGuide");
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is false until the guides finish and during SuccessStep, so no drag can start
		// while a success is playing out.
		if (isTouchEnable) {
			if(Input.GetMouseButtonDown(0) && !isDrag)
			{
				Ray gameRay = UICamera.ScreenPointToRay(Input.mousePosition);
				HitObj =  null;
				RaycastHit gameMark;
				// A hit on any collider resets the idle timer, even when it is not a CollisionBox.
				if(Physics.Raycast(gameRay, out gameMark, Mathf.Infinity))
				{
					fWait_Time = 0.0f;
					if(gameMark.collider.gameObject.tag.Contains("CollisionBox"))
					{
						Debug.Log("GetMouseButtonDown");
						HitObj  = gameMark.collider.gameObject;
						// The press point is kept in screen pixels; only its y is compared later.
						vFirstTouchPosition = new Vector3( Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z );
						isDrag = true;
						return;
					}
				}
				
			}

			if(Input.GetMouseButton(0) && isDrag && HitObj != null)
			{
				Ray gameRay = UICamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit gameMark;
				if(Physics.Raycast(gameRay, out gameMark, Mathf.Infinity))
				{
					// The pointer must stay over the same collider; sliding off it cancels the
					// drag until the next press.
					if(gameMark.collider.gameObject == HitObj)
					{
						
						Debug.Log("GetMouseButton");

						Vector3 vCurrentTouchPosition = new Vector3( Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z );
						// Upward drags give positive values. For example, pressing at y=200 and
						// reaching y=215 gives 15, which passes the test below; downward drags
						// give negative values and never succeed.
						float fDistance = vCurrentTouchPosition.y - vFirstTouchPosition.y;
						Debug.Log("fDistance : " + fDistance);
						// A rise of more than 10 pixels counts; touch is turned off at once so the
						// success runs once per swipe, and SuccessStep turns the thorn's collider off.
						if(fDistance > 10.0f)
						{
							isTouchEnable = false;
							
							Debug.Log("SUCCESS");
							StartCoroutine("SuccessStep",HitObj);
						}
					}
					else
					{
						Debug.Log("GetMouseButton false");
						HitObj = null;
						isDrag = false;
					}
				}
			}

			if (Input.GetMouseButtonUp (0)){
				isDrag = false;
				HitObj = null;
			}
			
			// The timer runs only while touch is enabled. After 10 idle seconds it restarts from
			// zero, so hints repeat every 10 seconds.
			fWait_Time += Time.deltaTime;
			if (fWait_Time >= 10.0f) {
				fWait_Time = 0.0f;
				Play_CS_Hints();
				GuideHand.SetActive(true);
			}
		}
	}

	private void Play_CS_Hints()
	{
		// The int overload of Random.Range excludes its upper bound, so the index falls in
		// 0..Length-1.
		int nRandom = Random.Range (0, CS_Hints.Length);
		CS_Hints[nRandom].SetActive(true);
	}

	private void Play_CS_Success ()
	{
		int nRandom = Random.Range (0, CS_Success.Length);
		CS_Success [nRandom].SetActive (true);
	}

	private void Show_Eff_Clear(Vector3 currentPosition)
	{
		// The clone is placed at the template's own position.
		GameObject clearEff = Instantiate (Eff_Clear) as GameObject;
		clearEff.transform.position = Eff_Clear.transform.position;
		clearEff.SetActive (true);
	}

	private IEnumerator StartGuide()
	{
		// Each guide object is polled once a frame until something switches it off, which makes
		// the guides play strictly in order.
		CS_Guides [0].SetActive (true);
		while (CS_Guides [0].activeSelf)
		{
			yield return null;
		}
		GuideHand.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		CS_Guides [1].SetActive (true);

		while (CS_Guides [1].activeSelf)
		{
			yield return null;
		}

		SE_Touch.audio.Play ();
		isTouchEnable = true;

		for(int i=0 ; i<3 ; i++)
		{
			Eff_Touch[i].SetActive(true);
		}
	}

	private IEnumerator SuccessStep(GameObject hitobj)
	{
		int nSelectNum = 0;
		// This finds the index of the touched thorn, defaulting to 0 if none matches. It also
		// turns off Eff_Touch[i] for every thorn index, so Eff_Touch must be at least as long as
		// Thorns.
		for(int i =0 ; i < Thorns.Length ; i++)
		{
			Eff_Touch[i].SetActive(false);
			if(hitobj == Thorns[i])
			{
				nSelectNum = i;
			}
		}

		Vector3 effPosition = Thorns [nSelectNum].transform.position;

		SE_Thorn.audio.Play ();
		iTween.ShakeRotation(Dragon, iTween.Hash("y",1f,"time",0.5f));
		iTween.MoveAdd (hitobj, iTween.Hash("z",1f, "time", 1.0f,"islocal",true));
		// Disabling the collider stops later raycasts from hitting a thorn that is already pulled.
		hitobj.collider.enabled = false;

		yield return new WaitForSeconds (0.5f);
		Play_CS_Success ();
		yield return new WaitForSeconds (0.5f);
		SE_Clear.audio.Play ();
		Show_Eff_Clear (effPosition);
		yield return new WaitForSeconds (0.1f);
		nStepCount--;

		Scars [nStepCount].SetActive (false);

		yield return new WaitForSeconds (1.0f);

		// With the default 6 this is first true after the third success. Later successes tween
		// toward the same spot again.
		if (nStepCount <= 3) {
			iTween.MoveTo (MainCamera, SecondCameraPosition.position, 1.0f);
			iTween.RotateTo (MainCamera, SecondCameraPosition.rotation.eulerAngles, 1.0f);
			yield return new WaitForSeconds (1.5f);
		}

		if (nStepCount <= 0) {
			Debug.Log("clear");
			CS_Clear.SetActive (true);
		} else {
			// isDrag and HitObj are still set from the swipe, because a release during SuccessStep
			// is not read while touch is off. Resetting them here lets the next press start a new
			// drag.
			SE_Touch.audio.Play ();
			isTouchEnable = true;
			isDrag = false;
			HitObj = null;

			for(int i=0 ; i<6 ; i++)
			{
				Eff_Touch[i].SetActive(true);
			}

		}
	}

}
