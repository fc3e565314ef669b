/*
 * Runs a drag-and-drop round in which the player drags fruits into a blender. One of the Start
 * methods sets which fruit is required and enables input. Update then passes pointer handling to
 * CheckInput and MoveObject. Pressing on a fruit selects it, opens the blender and starts dragging
 * it. Releasing over a CollisionBox either accepts the fruit, when it is the required one, or
 * shows that fruit's Fail dialog. Any other release puts the fruit back. Dialogs come from
 * DialogData, indexed by the enum. FixedUpdate re-shows the current Wait dialog after ten seconds
 * without a new dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController_e105_w2_game2 : MonoBehaviour {
	/// <summary>
	/// Values index DialogData: Input01..03=0..2, Shake01..03=3..5, Fail01..03=6..8,
	/// Wait01..03=9..11, GameEnd=12. Input01, Fail01 and Wait01 are offset by fruit numbers 0=kiwi,
	/// 1=apple, 2=orange.
	/// </summary>
	public enum SCENE_TYPE {
		Input01,
		Input02,
		Input03,
		Shake01,
		Shake02,
		Shake03,
		Fail01,
		Fail02,
		Fail03,
		Wait01,
		Wait02,
		Wait03,
		GameEnd,

		Non
	};

	public Camera cam;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	public GameObject[] fruits;

	public GameObject blender;

	public GameObject[] DialogData;

	/// <summary>
	/// fruitIndex is the fruit the current round requires. selectIndex, set in CheckInput, is the
	/// fruit being dragged.
	/// </summary>
	private int fruitIndex = -1;

	private const float NEXT_WAITTIME = 10.0f;
	
	private float waitTime = 0;
	private bool isStart_WaitTime = false;
	private bool isUserInput = false;

	private bool isMove = false;

	private RaycastHit hit;
	private RaycastHit hit2;

	private Vector3[] posFruits;

	private int selectIndex = -1;
	private bool isActiveStart = false;

	private static Dictionary<string , int> bnd;

	public AudioSource sndFail;
	public AudioSource sndClick;
	public AudioSource sndOpen;

	// Use this for initialization
	void Start () {
		isActiveStart = true;
		isStart_WaitTime = true;
		isUserInput = false;
		fruitIndex = -1;
		selectIndex = -1;


		posFruits = new Vector3[fruits.Length];
		for(var i = 0 ; i< fruits.Length ; i++)
		{
			// Inactive fruits get Vector3.zero as their stored home position.
			if(fruits[i].activeSelf)
			{
				posFruits[i] = fruits[i].transform.position;
			}else
			{
				posFruits[i] = Vector3.zero;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(isUserInput)
		{
			CheckInput();
			MoveObject ();
		}
	}

	void FixedUpdate() {
		if(sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		if (isStart_WaitTime) {
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME) {
				switch(sceneType)
				{
				// Re-showing the same Wait dialog acts as a reminder after ten seconds.
				case SCENE_TYPE.Wait01:
				case SCENE_TYPE.Wait02:
				case SCENE_TYPE.Wait03:
					ActiveDialog(sceneType);
					break;
				}
				waitTime = 0;
			}
		}
	}
	void CheckInput () {
		if (!isMove && Input.GetMouseButtonDown (0)) {

			// Presses are ignored while the blender's open or close animation is playing.
			if (blender.animation.IsPlaying ("01_blender_open") || blender.animation.IsPlaying ("01_blender_close")) {
				Debug.Log ("CheckInput :: Opening...........GetMouseButtonDown NonPlay......");
				return;
			}

			Ray ray = cam.ScreenPointToRay (Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) {

				if (Time.timeScale == 0.0f) {
					return;
				}


				if (hit.transform.gameObject.CompareTag ("TargetPoint")) {
					Debug.Log ("ButtonDown Fruit :: hit GameObject = " + hit.transform.gameObject);
					sndClick.Play();
					switch(hit.transform.gameObject.name)
					{
					case "kiwi":
						selectIndex = 0;
						break;
					case "apple":
						selectIndex = 1;
						break;
					case "orange":
						selectIndex = 2;
						break;
					}

					// The picked fruit's collider is turned off so that later raycasts pass
					// through it to whatever lies beneath the pointer.
					hit.transform.gameObject.GetComponent <BoxCollider> ().enabled = false;
					ActiveScale(false);
					StartCoroutine(ActiveBlender(0 , true));
					isMove = true;
				}
			}
		}

		if (isMove && Input.GetMouseButtonUp (0)) {
			
			// Returning here skips clearing isMove, so the fruit keeps following the pointer until
			// a later release is handled.
			if (blender.animation.IsPlaying ("01_blender_close")) {
				Debug.Log ("CheckInput :: Closeing...........GetMouseButtonUp NonPlay......");
				return;
			}
			
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			
			Debug.Log ("ButtonUp Fruit 11111111");
			if (Physics.Raycast (ray, out hit2)) {
				Debug.Log ("ButtonUp Fruit :: hit2 GameObject = " + hit2.transform.gameObject);

				if (hit2.transform.gameObject.CompareTag ("CollisionBox")) {
					string[] names = hit2.transform.gameObject.name.Split ('_');
					// hit still holds the fruit pressed on mouse-down, so this checks whether the
					// dropped fruit is the required one.
					if(hit.transform.gameObject == fruits[fruitIndex])
					{
						isUserInput = false;
						ActiveDialog(SCENE_TYPE.Input01+fruitIndex , 0.1f);
						fruits[fruitIndex].SetActive(false);
						ActiveScale(false);
					}else
					{
						// A wrong fruit shows the Fail dialog for the fruit that was dropped. For
						// example, dropping the apple while the orange is required shows Fail02.
						ActiveDialog(SCENE_TYPE.Fail01+selectIndex , 0.1f);
						ResetPosition();
					}

				}else
				{
					ResetPosition();
					sndFail.Play();
				}
			}else
			{
				ResetPosition();
				sndFail.Play();
			}

			isMove = false;
		}
	}

	void MoveObject () {

		if (isMove) {
			Vector3 mousePos = Input.mousePosition;
			// The depth passed to ScreenToWorldPoint is the z gap between the fruit's home
			// position and the camera, so the dragged fruit stays at that depth. The kiwi is then
			// shifted 0.1 lower in z and the apple 0.03; the orange is not shifted.
			Vector3 dragPos = cam.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, posFruits[selectIndex].z - cam.transform.position.z));
			switch(selectIndex)
			{
			case 0:
				dragPos.z -= 0.1f;
				break;
			case 1:
				dragPos.z -= 0.03f;
				break;
			}
			fruits[selectIndex].transform.position = dragPos;
			


			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit2)) {
				
				if (hit2.transform.gameObject.CompareTag ("CollisionBox")) {
					string[] names = hit2.transform.gameObject.name.Split ('_');
				}
				else {
				}
			}else
			{
			}
		}
		
	}

	IEnumerator ActiveBlender(float delay , bool isActive)
	{
		yield return new WaitForSeconds(delay);

		if(isActive)
		{
			// Opening waits 0.3 s if a close animation is running, then plays "01_blender_plane"
			// 0.3 s after the open animation starts.
			if(blender.animation.IsPlaying("01_blender_close"))
			{
				Debug.Log("ActiveBlender :: Closeing...........");
				yield return new WaitForSeconds(0.3f);
			}

			Debug.Log("ActiveBlender :: Open Start...........");
			blender.animation.Play("01_blender_open");
			yield return new WaitForSeconds(0.3f);
			blender.animation.Play("01_blender_plane");
			sndOpen.Play();
		}else
		{
			if(blender.animation.IsPlaying("01_blender_open"))
			{
				Debug.Log("ActiveBlender :: Opening...........");
				yield return new WaitForSeconds(0.3f);
			}
			
			Debug.Log("ActiveBlender :: Close Start...........");
			blender.animation.Play("01_blender_close");	
			yield return new WaitForSeconds(0.3f);
			blender.animation.Stop("01_blender_plane");		
		}
	}

	void ResetPosition()
	{
		fruits[selectIndex].transform.position = posFruits[selectIndex];
		fruits[selectIndex].GetComponent <BoxCollider> ().enabled = true;
		StartCoroutine(ActiveBlender(0 , false));
		ActiveScale (true);
	}

	void ActiveScale(bool isAcitve)
	{
		for(var i = 0 ; i< fruits.Length ; i++)
		{
			// Fruits already put in the blender are deactivated and so are skipped.
			if(fruits[i].activeSelf)
			{
				if(isAcitve)
				{
					fruits[i].animation.Play("fruit_scale_03");
				}else
				{
					fruits[i].animation.Stop("fruit_scale_03");
				}
			}
		}
	}

	void StartKiwi()
	{
		// Sets the required fruit and its Wait scene so the idle timer can remind the player.
		isUserInput = true;
		fruitIndex = 0;
		sceneType = SCENE_TYPE.Wait01;
		ActiveScale (true);
	}
	void StartOrange()
	{
		isUserInput = true;
		fruitIndex = 2;
		sceneType = SCENE_TYPE.Wait03;
		ActiveScale (true);
	}
	void StartApple()
	{
		isUserInput = true;
		fruitIndex = 1;
		sceneType = SCENE_TYPE.Wait02;
		ActiveScale (true);
	}

	void ActiveDialog (SCENE_TYPE type , float delayTime) {
		StartCoroutine( ActiveWaitingDialog(type , delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type , float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog (type);
	}

	IEnumerator DisableObject(float delay)
	{
		yield return new WaitForSeconds(delay);
		gameObject.SetActive(false);
	}

	public void ActiveDialog (SCENE_TYPE type) {
		Debug.Log ("ActiveDialog type=" + type);
		
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch (type) {
		case SCENE_TYPE.Input01:
		case SCENE_TYPE.Input02:
		case SCENE_TYPE.Input03:
			DialogData [(int)type].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			// After the correct fruit the round is over, and this controller's own GameObject is
			// switched off one second later.
			StartCoroutine(DisableObject(1.0f));
			break;
			
		case SCENE_TYPE.Shake01:
		case SCENE_TYPE.Shake02:
		case SCENE_TYPE.Shake03:
			DialogData [(int)type].SetActive (true);
			
			break;
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
		case SCENE_TYPE.Wait03:
			DialogData [(int)type].SetActive (true);
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData [(int)type].SetActive (true);
			
			// Switches the scene back to the required fruit's Wait scene, so reminders continue.
			// For example, fruitIndex 2 gives Wait03.
			sceneType = SCENE_TYPE.Wait01+fruitIndex;
			
			break;
			
		case SCENE_TYPE.Non:
			break;
		}
		isStart_WaitTime = true;
	}

}
