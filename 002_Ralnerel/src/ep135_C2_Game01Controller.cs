/*
 * Runs a tap-the-candy minigame. Star candies appear in six slots in timed waves; the player taps
 * one with the 3D camera, then taps a 2D plane to place a reward that flies into the next UI
 * counter slot, while tapping a planet spins it as a miss. The coroutines CandyCheck, TimeCheck,
 * GuideCheck and WaitCheck each loop forever and act on one-shot bool flags, which other methods
 * set just before restarting them by name. cloneStarCandy and isCheckAppear together track which
 * slots hold a live candy, and CandyIsCheck reads them to choose the next wave. An idle timer in
 * Update starts a new wave and a pirate rocket run when the wait runs out, and the ninth success
 * ends the game.
 */
using UnityEngine;
using System.Collections;

public class ep135_C2_Game01Controller : MonoBehaviour {

	public GameObject[] starCandy;
	public GameObject[] uiStarCandy;
	public GameObject[] uiNumber;
	public GameObject[] uiStarCandyDisable;
	public GameObject[] planetStar;
	public GameObject bootsSound;
	public GameObject uiItemBack;
	public GameObject pirateRocket;
	public GameObject[] effStarCandyWind;
	public GameObject guideSound;
	public GameObject[] numberSound;
	public GameObject[] failSound;
	public GameObject hurrySound;
	public GameObject endSound;
	public GameObject event_siren_001;
	public GameObject buble_Down;
	public GameObject event_appear_001;
	public GameObject event_appear_002;
	public GameObject event_appear_005;
	public GameObject map_star_new;
	public GameObject minigame_shell_find;
	public GameObject minigame_sandCastle_select;
	public GameObject uiFailtouch_001;
	public GameObject uiTouchinDuce_002;
	public GameObject event_buble_crash;
	public GameObject eventUpDown;
	public GameObject eventRoll;
	public GameObject eventWinterWind;
	public GameObject eventAirPlane001;

	public Transform viewFrontPos;
	public Transform viewBackPos;

	public GameObject successViewObject3D;
	public GameObject successViewObject2D;
	public GameObject successCreate2D;
	public GameObject plane2D;
	private GameObject clone2DObject;
	public bool isTouchEnable;
	public bool isTouchEnable2D;

	/// <summary>
	/// Live candy and wind-effect instances per slot 0 to 5; a null candy entry means the slot is
	/// free, and CandyIsCheck rebuilds isCheckAppear from these entries.
	/// </summary>
	private GameObject[] cloneStarCandy = new GameObject[6];
	private GameObject[] cloneStarEffWind = new GameObject[6];

	private Plane objPlane;
	private float distance;
	private Ray ray;
	private Ray ray2D;
	private RaycastHit hit;
	private RaycastHit hit2D;

	private GameObject hitObj;
	private GameObject hitObj2D;

	public Camera cam;
	public Camera cam2D;

	/// <summary>
	/// Fixed slot sets for wave 0 and wave 2. CandyCheck uses only the first two entries of each,
	/// so wave 0 fills slots 3 and 2 and wave 2 fills slots 4 and 5.
	/// </summary>
	private int[] candyArrary = { 3, 2, 0};
	private int[] candyArrary2 = { 4, 5, 1};

	/// <summary>
	/// Reference time for the idle timer in Update; float.MaxValue plus waitActionDelay cannot be
	/// exceeded by Time.time, so the timer stays off until SetCheckTimeNow is first called.
	/// </summary>
	private float checkTime = float.MaxValue;
	public float waitActionDelay;
	private bool bWaitAction = false;
	private bool bWaiting;

	private bool startDelayBool;
	private bool guideEffDelayBool;
	private bool candyEffDelayBool;
	private bool candyEffDelayBool02;
	private bool candyEffDelayBool03;
	private bool candyAppearDelayBool;

	private bool[] isCheckAppear = new bool[6];
	private bool candyAppearBool;
	private bool failDelayBool;
	private bool candyaginBool;
	private bool successBool;
	private bool successDuringBool;

	private bool bWaitDuringBool;
	private bool bEndActionBool;

	private int selectIndex;
	private int gameCount = 0;
	private int successCount = 0;
	private int selectNum;
	private int candyCount = 0;

	/// <summary>
	/// Free slot indexes collected by CandyIsCheck in ascending order; wave 1 spawns into the first
	/// two of them.
	/// </summary>
	private int[] appearNum = new int[6];
	private int targetNum;

	private Vector3 originalScale2DSuccessObj;
	private Vector3 originalPos2DSuccessobj;

	// Use this for initialization
	void Start () {
		isTouchEnable = false;
		PlanetAnimation ();
		Restart ();
	}

	/// <summary>
	/// Clears every slot flag and restarts TimeCheck with startDelayBool set, so its loop first
	/// sits out a one-second wait.
	/// </summary>
	void Restart(){
		for (int i = 0; i < 6; i++) {
			isCheckAppear[i] = false; 
		}
		startDelayBool = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	/// <summary>
	/// Chooses the next wave from the free slots. With three or fewer free slots no wave starts.
	/// Otherwise, if at most one of the first three free slots is 0 or 1, wave 0 or 2 is picked at
	/// random; if not, wave 1 is picked half the time, and the other half alternates between waves
	/// 2 and 0 through candyaginBool. Example: slots 2 and 5 occupied gives free slots 0, 1, 3, 4,
	/// so candyCount is 4, the first three are 0, 1, 3, checkInt is 2, and the second branch runs.
	/// </summary>
	void CandyIsCheck(){

		for(int i = 0; i < 6 ; i++)
		{
			if(cloneStarCandy[i] == null)
			{
				isCheckAppear[i] = false;
				// candyCount indexes appearNum and can reach 6, the array length; both branches
				// below reset it so the next call fills from index 0 again.
				appearNum[candyCount] = i ;
				
				candyCount++;
			}
			else
			{
				isCheckAppear[i] = true;
			}
		}

		if( candyCount <= 3)
		{
			Debug.Log("StartCandy Index :: 1 ");
			candyCount = 0;
		}
		else
		{
			Debug.Log("StartCandy Index :: 0 ");
			candyCount = 0;
			int checkInt = 0 ;
			for(int i = 0; i < 3 ; i++)
			{
				if(appearNum[i] == 0 || appearNum[i] == 1)
				{
					checkInt++;
				}
			}


			if(checkInt <= 1)
			{				
				int candyRandom = Random.Range(0, 2);
				
				if( candyRandom == 0)
				{
					StartCandyInt(0);
				}
				else
				{
					StartCandyInt(2);
				}
			}
			else
			{
				int candyRandom = Random.Range(0, 2);
				
				if( candyRandom == 0)
				{
					StartCandyInt(1);
				}
				else
				{
					if(!candyaginBool)
					{
						candyaginBool = true;
						StartCandyInt(2);
					}
					else
					{
						candyaginBool = false;
						StartCandyInt(0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets the flag for wave 0, 1 or 2 and restarts CandyCheck so the matching branch runs; any
	/// other index does nothing. Restarting drops a wave still mid-sequence in the old run.
	/// </summary>
	void StartCandyInt(int Index){
		
		Debug.Log("StartCandy Index :: " + Index);
		int CreatIndex = Index;
		
		Debug.Log("StartCandy parameterIndex :: " + CreatIndex);
		
		if(CreatIndex == 0)
		{
			candyEffDelayBool = true;
			StopCoroutine ("CandyCheck");
			StartCoroutine ("CandyCheck");
		}
		else if(CreatIndex == 1)
		{
			candyEffDelayBool02 = true;
			StopCoroutine ("CandyCheck");
			StartCoroutine ("CandyCheck");
		}
		else if(CreatIndex == 2)
		{
			candyEffDelayBool03 = true;
			StopCoroutine ("CandyCheck");
			StartCoroutine ("CandyCheck");
		}
	}

	/// <summary>
	/// Same as StartCandyInt but takes the wave as text and handles only waves 0 and 1; int.Parse
	/// throws on text that is not a number.
	/// </summary>
	void StartCandy(string Index){
		Debug.Log("StartCandy Index :: " + Index);
		int CreatIndex = int.Parse (Index);

		Debug.Log("StartCandy parameterIndex :: " + CreatIndex);

		if(CreatIndex == 0)
		{
			candyEffDelayBool = true;
			StopCoroutine ("CandyCheck");
			StartCoroutine ("CandyCheck");
		}
		else if(CreatIndex == 1)
		{
			candyEffDelayBool02 = true;
			StopCoroutine ("CandyCheck");
			StartCoroutine ("CandyCheck");
		}
	}

	/// <summary>
	/// Shows the wind effect for slot 5; GuideCheck then spawns the slot 5 candy a second later and
	/// removes the wind effect a second after that.
	/// </summary>
	void GuideAction(){
		Debug.Log("GuideAction");
		StarCandyCreatEffFx (5);
		guideEffDelayBool = true;
		StopCoroutine ("GuideCheck");
		StartCoroutine ("GuideCheck");
	}

	/// <summary>
	/// Sends the pirate rocket along path 5 with the siren, without the hurry sound or success
	/// check that TargetRoceket applies.
	/// </summary>
	void RocketGuideAction(){
		Debug.Log("RocketGuideAction");
		TargetRocketGuide(5);
	}

	/// <summary>
	/// Slides uiItemBack to the front position over 0.5 s and shows the bubble effect;
	/// UiItemBackViewOutMove reverses the slide but leaves uiItemBack active.
	/// </summary>
	void UiItemBackViewMove()
	{
		buble_Down.SetActive (true);
		uiItemBack.SetActive (true);
		iTween.MoveTo(uiItemBack, iTween.Hash("position", viewFrontPos.position, "time", 0.5f,
		                                               "easetype", iTween.EaseType.linear));
	}
	void UiItemBackViewOutMove()
	{
		buble_Down.SetActive (false);
		iTween.MoveTo(uiItemBack, iTween.Hash("position", viewBackPos.position, "time", 0.5f,
		                                               "easetype", iTween.EaseType.linear));
	}


	/// <summary>
	/// Runs after a 2D tap: spawns the success object at the tapped point, removes the selected
	/// candy and frees its slot, starts the success sequence in TimeCheck and picks the next wave.
	/// </summary>
	void StarCandyCreateView2D(){
		GameObject BackViewSuccess = Instantiate (successCreate2D, hitObj2D.transform.position, successCreate2D.transform.rotation) as GameObject;
		
		BackViewSuccess.SetActive (true);
		clone2DObject = BackViewSuccess;
		iTween.ScaleTo(clone2DObject, iTween.Hash("scale", successCreate2D.transform.localScale, "time", 0.1f));
		cloneStarCandy[selectNum].SetActive (false);

		Destroy(cloneStarCandy[selectNum]);
		// The slot is cleared before CandyIsCheck so the next wave sees it as free; SuccessAction
		// runs first, while the slot still holds the candy.
		isCheckAppear[selectNum] = false;
		SuccessAction();
		cloneStarCandy[selectNum] = null;
		CandyIsCheck ();
	}

	/// <summary>
	/// Spawns a candy clone into a free slot at its template's pose and starts its movement through
	/// ActionMove; an occupied slot is left unchanged. The bubble effect replays only outside a
	/// success sequence.
	/// </summary>
	void StarCandyCreatFx(int Index){
		if(isCheckAppear[Index])
		{
			return;
		}
		if(!successDuringBool)
		{
			// Setting inactive then active restarts the effect object even when it is already
			// showing; the other event objects use the same pattern.
			event_buble_crash.SetActive (false);
			event_buble_crash.SetActive (true);
		}

		
		GameObject StarCandy = Instantiate (starCandy [Index], starCandy [Index].transform.position, starCandy [Index].transform.rotation) as GameObject;
		
		StarCandy.SetActive (true);
		StarCandy.collider.enabled = true;
		cloneStarCandy [Index] = StarCandy;
		isCheckAppear [Index] = true;
		cloneStarCandy [Index].SendMessage("ActionMove", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Spawns the wind effect that precedes a candy, replacing any earlier effect for that slot;
	/// skipped when the slot already holds a candy, so wind shows only where a candy can appear.
	/// </summary>
	void StarCandyCreatEffFx(int Index){
		if(isCheckAppear[Index])
		{
			return;
		}

		if(cloneStarEffWind[Index] != null)
		{
			Destroy(cloneStarEffWind[Index]);
		}
		if(!successDuringBool)
		{
			eventWinterWind.SetActive (false);
			eventWinterWind.SetActive (true);
		}
		
		GameObject StarEff = Instantiate (effStarCandyWind [Index], effStarCandyWind [Index].transform.position, effStarCandyWind [Index].transform.rotation) as GameObject;
		
		StarEff.SetActive (true);
		cloneStarEffWind [Index] = StarEff;
	}

	void DeStoryWindEff(int Index){
		Destroy (cloneStarEffWind [Index]);
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	void Update(){
		
		// Once waitActionDelay seconds pass since checkTime, WaitCheck starts and checkTime resets
		// to now, so this repeats every waitActionDelay seconds unless something else resets the
		// timer. bWaitDuringBool marks that this idle wave is running.
		if (Time.time > checkTime + waitActionDelay )
		{
			bWaitAction = true;
			bWaitDuringBool = true;
			SetCheckTimeNow();
			StopCoroutine ("WaitCheck");
			StartCoroutine ("WaitCheck");
		}
		
		// Candies are matched by comparing the hit object's name with each live clone's name.
		if (Input.GetMouseButtonDown (0)) {
			if (isTouchEnable) {
				ray = cam.ScreenPointToRay (Input.mousePosition);
				
				if (Physics.Raycast (ray, out hit, 100.0f)) {
					hitObj = hit.transform.gameObject;
					for(int i=0 ; i < 6; i++)
					{
						// A candy hit moves the game into the 2D step: 3D taps stop, 2D taps
						// start, the slot is marked free and the candy's movement stops. The clone
						// stays in cloneStarCandy until the 2D tap removes it.
						if( cloneStarCandy[i] != null && cloneStarCandy[i].name == hitObj.name)
						{
							if(bEndActionBool)
							{
								return;
							}
							
							successCount++;
							Debug.Log("successCount ::" + successCount);
							isTouchEnable = false;
							successDuringBool = true;
							selectNum = i;
							isCheckAppear[selectNum] = false;
							isTouchEnable2D = true;
							cloneStarCandy[selectNum].SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
							minigame_shell_find.SetActive(false);
							minigame_shell_find.SetActive(true);
						}
						
						
					}
					// A planet hit counts as a miss; FailAciton spins it and TimeCheck re-enables
					// taps a second later.
					for(int i=0 ; i < 6; i++)
					{
						if(planetStar[i].name == hitObj.name)
						{
							isTouchEnable = false;
							FailAciton(i);
						}
					}
					
				}
			}
		}
		// Only a hit on plane2D counts. The mouse ray is intersected with a plane through plane2D
		// facing Vector3.back, the hit object is moved to that point, and the success object is
		// spawned there.
		if (Input.GetMouseButtonDown (0)) {
			
			if (isTouchEnable2D) {
				ray2D = cam2D.ScreenPointToRay (Input.mousePosition);
				
				if (Physics.Raycast (ray2D, out hit2D, 100.0f)) {
					
					hitObj2D = hit2D.transform.gameObject;
					
					if(plane2D.name == hitObj2D.name)
					{
						if(bEndActionBool)
						{
							return;
						}
						
						Debug.Log("successCount ::" + successCount);
						isTouchEnable2D = false;
						objPlane = new Plane(Vector3.back, plane2D.transform.position); 
						ray2D = cam2D.ScreenPointToRay(Input.mousePosition);
						objPlane.Raycast(ray2D, out distance);
						Vector3 MouseWorldPosition =  ray2D.GetPoint(distance);
						
						Vector3 hitPos = new Vector3(MouseWorldPosition.x, MouseWorldPosition.y, MouseWorldPosition.z);

						hitObj2D.transform.position = hitPos;
						StarCandyCreateView2D();
						// If the tap came during an idle wave, the rocket is sent again; with
						// successDuringBool set, RandomRocketTarget routes it through
						// TouchRocketAction.
						if(bWaitDuringBool)
						{
							RandomRocketTarget();
						}


					}
				}
			}
		}

	}

	/// <summary>
	/// Replays the miss effects and spins the hit planet 1360 degrees in one second; TimeCheck then
	/// waits a second, restores the slow spin on all planets and re-enables 3D taps.
	/// </summary>
	void FailAciton(int index){

		eventUpDown.SetActive (false);
		eventUpDown.SetActive (true);
		eventRoll.SetActive (false);
		eventRoll.SetActive (true);
		iTween.Stop(planetStar[index]);
		iTween.RotateAdd(planetStar[index], iTween.Hash("y", 1360f, "time", 1f, 
		                                        "easetype", iTween.EaseType.linear));
		failDelayBool = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	/// <summary>
	/// Gives all six planets a slow spin of 1360 degrees over 500 seconds, stopping any earlier
	/// tween first.
	/// </summary>
	void PlanetAnimation(){
		for (int j = 0; j < 6; j++) {
			iTween.Stop (planetStar [j]);
			iTween.RotateAdd (planetStar [j], iTween.Hash ("y", 1360f, "time", 500f, 
			                                                "easetype", iTween.EaseType.linear));
		}
	}

	/// <summary>
	/// Stops tweens on the selected candy and restarts TimeCheck into its success branch;
	/// restarting cancels any fail or success sequence still waiting in the previous run.
	/// </summary>
	void SuccessAction(){
		iTween.Stop(cloneStarCandy[selectNum]);
		successBool = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}


	/// <summary>
	/// Sends the pirate rocket at a slot: a random slot if it holds a candy, else the lowest
	/// occupied slot found by checkApperFx. Example: random 4 with only slots 1 and 3 occupied
	/// targets slot 1. If no slot is occupied, targetNum keeps its last value. During a success the
	/// rocket gets TouchRocketAction, otherwise RocketAction with the siren.
	/// </summary>
	void RandomRocketTarget(){
		
		if(bEndActionBool)
		{
			return;
		}
		if (!successDuringBool)
		{
			eventAirPlane001.SetActive(false);
			eventAirPlane001.SetActive(true);
		}

		int Index = Random.Range (0, 6);
		if(isCheckAppear[Index])
		{
			if(successDuringBool)
			{
				TargetTouch(Index);
			}
			else
			{
				TargetRoceket(Index);
			}

		}
		else
		{
			if(successDuringBool)
			{
				checkApperFx();
				TargetTouch(targetNum);
			}
			else
			{
				checkApperFx();
				TargetRoceket(targetNum);

			}
		}
	}
	
	void checkApperFx(){
		for (int i=0; i<6; i++)
		{
			if(isCheckAppear[i])
			{
				targetNum = i;
				break;
			}
		}

	}

	void TargetTouch(int PathIndex){
		pirateRocket.SendMessage ("TouchRocketAction", PathIndex, SendMessageOptions.DontRequireReceiver);
	}


	void TargetRoceket(int PathIndex){
		if(!successDuringBool)
		{
			event_siren_001.SetActive (false);
			event_siren_001.SetActive (true);
			hurrySound.SetActive (true);
		}

		pirateRocket.SendMessage ("RocketAction", PathIndex, SendMessageOptions.DontRequireReceiver);
	}

	void TargetRocketGuide(int PathIndex){
		
		event_siren_001.SetActive (false);
		event_siren_001.SetActive (true);
		pirateRocket.SendMessage ("RocketAction", PathIndex, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Sets bEndActionBool, which makes later tap handling and RandomRocketTarget return early.
	/// </summary>
	void EndActionFx(){
		Debug.Log ("EndActionFx EndActionFx");
		bEndActionBool = true;
		endSound.SetActive (true);

	}

	/// <summary>
	/// Plays one wave per flag: two wind effects 0.3 s apart, then the two candies, then a reset of
	/// the idle timer. Wave 1 uses the first two free slots from the last CandyIsCheck and also
	/// sends the rocket. Only one flag is handled per pass, checked in the order 0, 1, 2.
	/// </summary>
	IEnumerator CandyCheck()
	{
		while (true) {
			if(candyEffDelayBool)
			{
				candyEffDelayBool = false;
				yield return new WaitForSeconds(0.3f);
				StarCandyCreatEffFx(candyArrary [0]);
				yield return new WaitForSeconds(0.3f);
				StarCandyCreatEffFx(candyArrary [1]);
				yield return new WaitForSeconds(0.4f);
				StarCandyCreatFx(candyArrary [0]);
				yield return new WaitForSeconds(0.5f);
				StarCandyCreatFx(candyArrary [1]);
				yield return new WaitForSeconds(0.5f);
				// Only a wave before the first success enables 3D taps here; after that,
				// TimeCheck's success branch re-enables them.
				if(gameCount == 0)
				{
					isTouchEnable = true;
				}
				SetCheckTimeNow();
			}
			else if(candyEffDelayBool02)
			{
				candyEffDelayBool02 = false;
				yield return new WaitForSeconds(0.3f);
				StarCandyCreatEffFx(appearNum[0]);
				yield return new WaitForSeconds(0.3f);
				StarCandyCreatEffFx(appearNum[1]);
				yield return new WaitForSeconds(0.7f);
				StarCandyCreatFx(appearNum[0]);
				yield return new WaitForSeconds(0.5f);
				StarCandyCreatFx(appearNum[1]);
				yield return new WaitForSeconds(0.5f);
				RandomRocketTarget();
				SetCheckTimeNow();
			}
			else if(candyEffDelayBool03)
			{
				candyEffDelayBool03 = false;
				yield return new WaitForSeconds(0.3f);
				StarCandyCreatEffFx(candyArrary2 [0]);
				yield return new WaitForSeconds(0.3f);
				StarCandyCreatEffFx(candyArrary2 [1]);
				yield return new WaitForSeconds(0.4f);
				StarCandyCreatFx(candyArrary2 [0]);
				yield return new WaitForSeconds(0.5f);
				StarCandyCreatFx(candyArrary2 [1]);
				yield return new WaitForSeconds(0.5f);
				SetCheckTimeNow();
			}
			yield return null;
		}
	}

	IEnumerator TimeCheck()
	{
		while (true) {
			if(startDelayBool)
			{
				startDelayBool = false;
				yield return new WaitForSeconds(1f);
			}
			else if(successBool)
			{
				// Silences the siren and sounds and slides the tray in, then after one second
				// flies the 2D reward into UI slot gameCount, reveals that slot and its number,
				// and advances gameCount. The UI arrays need an entry for each index up to 8.
				successBool = false;
				
				event_siren_001.SetActive (false);
				hurrySound.SetActive (false);
				bootsSound.audio.Stop();
				UiItemBackViewMove ();
				yield return new WaitForSeconds(0.4f);
				yield return new WaitForSeconds(0.6f);
				event_appear_005.SetActive (false);
				event_appear_005.SetActive (true);
				iTween.ScaleTo(clone2DObject, iTween.Hash("scale", uiStarCandy[gameCount].transform.localScale, "time", 1f));
				iTween.MoveTo(clone2DObject, iTween.Hash("position", uiStarCandy[gameCount].transform.position, "time", 1f,
				                                              "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(1f);
				Destroy(clone2DObject);
				event_siren_001.SetActive (false);
				hurrySound.SetActive (false);
				uiStarCandy[gameCount].SetActive (true);

				uiStarCandyDisable[gameCount].SetActive (false);
				if(gameCount != 0)
				{
					uiNumber [gameCount - 1].SetActive (false);
					yield return new WaitForSeconds(0.1f);
				}
				uiNumber [gameCount].SetActive (true);
				numberSound [gameCount].SetActive (true);

				gameCount++;
				yield return new WaitForSeconds(1f);

				// The ninth success ends the game with taps left off; otherwise the success state
				// clears, 3D taps resume and the tray slides out.
				if(gameCount == 9)
				{
					isTouchEnable = false;
					Debug.Log("EndAction EndAction EndAction");
					EndActionFx();
				}
				else
				{
					successDuringBool = false;
					isTouchEnable = true;
					UiItemBackViewOutMove();
				}
				
			}
			else if(failDelayBool)
			{
				failDelayBool = false;
				yield return new WaitForSeconds(1f);
				PlanetAnimation ();
				isTouchEnable = true;
			}
			yield return null;
		}
	}

	IEnumerator GuideCheck()
	{
		while (true) {

			if(guideEffDelayBool )
			{
				guideEffDelayBool = false;
				yield return new WaitForSeconds(1f);
				
				StarCandyCreatFx (5);
				yield return new WaitForSeconds(1f);
				
				DeStoryWindEff(5);
			}
			yield return null;

		}
	}


	/// <summary>
	/// Picks a new wave, restarts the idle timer after a second, and two seconds later sends the
	/// rocket; clearing bWaitDuringBool afterwards stops later 2D taps from sending the rocket
	/// again.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while (true) {
			if(bWaitAction)
			{
				bWaitAction = false;

				CandyIsCheck();
				yield return new WaitForSeconds(1f);
				SetCheckTimeNow();
				yield return new WaitForSeconds(2f);
				RandomRocketTarget();
				
				bWaitDuringBool = false;
			}
			yield return null;
		}
	}
}
