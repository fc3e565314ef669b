/*
 * Scrolls a row of background tiles to the left and recycles the leftmost tile to the far end,
 * records a dragged trail of marker objects starting at the airplane, then steps the airplane
 * through those markers one at a time. Each frame Update runs MoveBk, CheckInput and MoveObject,
 * and calls MoveAirPlane while any marker is queued. A drag starts only when a mouse press hits
 * the controller's airplane and no trail is pending. Following starts when the trail reaches
 * moveStartCount markers or when the button is released. After the last marker, CheckOutSide keeps
 * the airplane inside the vertical screen margin and tweens it back to its starting x, and the
 * tween's completion hands control back to GameController.
 */
using UnityEngine;
using System.Collections;

public class BkPlaneMove_231_c3 : MonoBehaviour {

	public GameController_231_c3 GameController;
	public Camera DragCamera;

	public GameObject EffectLine;
	public float EffectLineLiveTime = 2f;

	Vector3 posMove = Vector3.zero;
	public float speed = 10f;
	/// <summary>
	/// posMove is the background's running position; posOrg is the x where the current tile cycle
	/// began, so their difference is the distance scrolled in this cycle.
	/// </summary>
	Vector3 posOrg = Vector3.zero;
	public float PLANE_SIZE_X = 119f;

	Vector3 posGap = Vector3.zero;
	public GameObject[] planes;

	Vector3 lastMousePosition = Vector3.zero;
	Vector3 currentMousePosition = Vector3.zero;
	RaycastHit hit;
	RaycastHit hitDrag;
	Vector3 posCurrentHit = Vector3.zero;

	public bool isMove;

	/// <summary>
	/// Queue of spawned marker Transforms in the order they were dragged; index 0 is always the
	/// airplane's next target, and a non-empty queue blocks a new drag.
	/// </summary>
	public ArrayList aryEffect_Pos = new ArrayList();

	bool isMoveAirPlane;
	Vector3 posAirplane = Vector3.zero;
	Vector3 posBkPlane = Vector3.zero;
	Vector3 posBkAirPoint = Vector3.zero;
	public Vector3 posAirPlaneOrg = Vector3.zero;
	public float airplaneMoveGap_Y = 20f;
	/// <summary>
	/// Trail length at which the airplane starts following while the user is still dragging.
	/// </summary>
	public int moveStartCount = 10;
	public AudioSource sndAirplaneMove;
	public float effectLine_WaitRemoveTime = 0.5f;
	public float moveBackTime = 1f;

	GameObject objTemp;

	public bool isTouchDown;
	float delayTime;
	/// <summary>
	/// Seconds between two airplane steps from marker to marker.
	/// </summary>
	public float moveDelayTime = 0.1f;

	// Use this for initialization
	void Start () {
		posOrg = posMove = transform.position;
		// The airplane's starting x is where it returns after every trip and after every collision
		// dodge.
		posAirPlaneOrg = this.GameController.airPlane.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The whole component freezes once the scene reaches TheEnd.
		if (this.GameController.sceneType == GameController_231_c3.SCENE_TYPE.TheEnd)
			return;

		MoveBk();
		CheckInput();
		MoveObject();

		if (aryEffect_Pos != null && aryEffect_Pos.Count > 0)
			MoveAirPlane();
	}

	void MoveBk()
	{
		// Scrolling pauses while a collision is playing out.
		if (this.GameController.isCollideAirplane)
			return;

		posMove.x -= speed * Time.deltaTime;
		transform.position = posMove;

		// Example: with speed 10 and PLANE_SIZE_X 119, about 11.9 seconds pass before the first
		// tile is moved behind the last.
		if (posOrg.x - posMove.x >= PLANE_SIZE_X)
		{
			// Advances posOrg by one tile width, so any overshoot is carried into the next cycle.
			posOrg.x -= PLANE_SIZE_X;

			// Rotates the array left by one; the last slot still holds the old last tile when its
			// position is read, so the recycled tile lands exactly one width to its right.
			objTemp = planes[0];
			for (int i=0; i<planes.Length; i++)
			{
				if (i == (planes.Length-1))
				{
					posGap = planes[i].transform.position;
					posGap.x += PLANE_SIZE_X;
					planes[i] = objTemp;
					planes [i].transform.position = posGap;
				}
				else
				{
					planes[i] = planes[i+1];
				}
			}
		}
	}

	void CheckInput()
	{
		if (!this.GameController.isInputUser)
			return;

		if (!isMove && Input.GetMouseButtonDown(0))
		{
			Ray ray = DragCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (Time.timeScale == 0)
					return;

				// A new drag is refused while the airplane is still following an earlier trail.
				if (aryEffect_Pos.Count > 0)
				{
					Debug.Log ("Moving AirPlane...............count="+ aryEffect_Pos.Count);
					return;
				}

				if (hit.transform.gameObject == GameController.airPlane)
				{
					// Seeding with the airplane's position lets MoveDragEffect skip a first drag
					// point that has the same x and y.
					posCurrentHit = this.GameController.airPlane.transform.position;
					isMove = true;
					isTouchDown = true;
					this.GameController.ResetWaitTime();

					this.GameController.IsActiveWaitTouch(false);
				}
			}
		}

		if (isMove && Input.GetMouseButtonUp(0))
		{
			isMove = false;
			isTouchDown = false;

			// On release with a trail, input is locked and following begins if it hasn't already;
			// with no trail, the wait-touch hint is shown again.
			if (aryEffect_Pos.Count > 0)
			{
				this.GameController.isInputUser = false;
				isMoveAirPlane = true;
			}
			else
			{
				this.GameController.IsActiveWaitTouch(true);
			}
		}
	}

	void MoveObject()
	{
		if (!this.GameController.isInputUser)
			return;

		if (isMove)
		{
			Ray ray = DragCamera.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hitDrag))
			{
				// Only ray hits on objects tagged "TargetPoint" produce markers.
				if(hitDrag.transform.gameObject.CompareTag("TargetPoint"))
				{
					MoveDragEffect(hitDrag.point);
				}
			}
		}
	}

	void MoveDragEffect(Vector3 posDrag)
	{
		Vector3 posEffectLine = posDrag;
		// Holding the pointer still gives the same x and y, so no markers stack up; only x and y
		// are compared, not z.
		if (posEffectLine.x == posCurrentHit.x && posEffectLine.y == posCurrentHit.y)
			return;

		posEffectLine.z -= 0.3f;
				
		GameObject _Go = Instantiate(EffectLine, posEffectLine , Quaternion.identity) as GameObject;
		// Parenting to the scrolling background makes the markers move with it.
		_Go.transform.parent = transform;
		_Go.SetActive(true);

		aryEffect_Pos.Add(_Go.transform);
		posCurrentHit = posEffectLine;

		// Example: with moveStartCount 10, the tenth marker starts the airplane moving and the
		// sound plays once, even though dragging continues.
		if (!isMoveAirPlane && aryEffect_Pos.Count == moveStartCount)
		{
			isMoveAirPlane = true;
			sndAirplaneMove.Play();
		}
	}

	void MoveAirPlane()
	{
		if (!isMoveAirPlane)
			return;

		delayTime += Time.deltaTime;
		// Example: with moveDelayTime 0.1 the airplane jumps to the next marker about ten times
		// per second; its z is kept.
		if (delayTime >= moveDelayTime)
		{
			delayTime = 0f;
			
			posAirplane = this.GameController.airPlane.transform.position; // 비행체의 현재 위치
			posBkAirPoint = this.GameController.airPoint.position; // 비행체의 시작 위치
			Transform posToMove = ((Transform)aryEffect_Pos[0]); // 비행체가 움직일 위치

			posAirplane.y = posToMove.position.y; // Y 위치는 움직일 위치와 항상 같으므로 복사한다.
			posAirplane.x = posToMove.position.x; // X 위치도 같은 방식으로 복사한다.

			this.GameController.airPlane.transform.position = posAirplane; // 비행기의 위치를 설정한다.

			// 비행체가 움직일 위치의 객체를 씬에서 제거한다.
			DestroyObject(((Transform)aryEffect_Pos[0]).gameObject);

			// Array에서 제거한다.
			aryEffect_Pos.RemoveAt(0);

			// 따라서 Array의 크기가 0이라면 비행기가 마지막 위치에 있는 것이 된다.
			if (aryEffect_Pos.Count == 0)
			{
				Debug.Log (" MoveAirPlane :: EffectLine Zero~~~~~~~~~~~~");
				CheckOutSide(posAirplane);
			}
		}
	}

	public void CheckOutSide(Vector3 posNow)
	{
		// Works in screen pixels. Example: with airplaneMoveGap_Y 20, a screen y of 10 is moved up
		// to 40, and a point near the top is moved to Screen.height minus 40.
		Vector3 airPlaneScreen_Pos = Camera.main.WorldToScreenPoint(posNow);
		if (airPlaneScreen_Pos.y <= airplaneMoveGap_Y)
		{
			sndAirplaneMove.Play();
			airPlaneScreen_Pos.y = airplaneMoveGap_Y+20f;
		}
		else if (airPlaneScreen_Pos.y >= Screen.height-airplaneMoveGap_Y)
		{
			sndAirplaneMove.Play();
			airPlaneScreen_Pos.y = Screen.height-airplaneMoveGap_Y-20f;
		}
		// Reusing the screen point's z from WorldToScreenPoint keeps the same depth on the way
		// back to world space.
		posNow = Camera.main.ScreenToWorldPoint(airPlaneScreen_Pos);
		
		// Cleared before the tween so MoveAirPlane stops stepping.
		isMoveAirPlane = false;
		iTween.MoveTo(this.GameController.airPlane, iTween.Hash("x", posAirPlaneOrg.x, "y", posNow.y, "time", moveBackTime, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, "oncomplete", "OnCompleteMoveEnd", "oncompletetarget", gameObject));
	}

	void OnCompleteMoveEnd()
	{
		// Makes the next NPC spawn after a random 0.1–2.1 s of timer and gives input back to the
		// user.
		this.GameController.ChangeNpcCreateTime(Random.Range(0.1f, 2.1f));
	}

	/// <summary>
	/// Destroys the given object after delay seconds.
	/// </summary>
	IEnumerator WaitDestroyEffect(GameObject eff, float delay)
	{
		yield return new WaitForSeconds(delay);
		DestroyObject(eff);
	}

	/// <summary>
	/// Destroys every marker and empties the queue, so Update stops calling MoveAirPlane;
	/// GameController calls it on a collision.
	/// </summary>
	public void RemoveAll()
	{
		if (aryEffect_Pos != null)
		{
			for (int i=0; i<aryEffect_Pos.Count; i++)
			{
				DestroyObject(((Transform)aryEffect_Pos[i]).gameObject);
			}
			aryEffect_Pos.Clear();
			Debug.Log ("RemoveAll :: aryEffect_Pos count=" + aryEffect_Pos.Count);
		}
	}
}
