/*
 * Handles a sponge-cleaning drag: pressing on a UFO-tagged object starts a drag that moves the
 * sponge to each raycast hit point, and releasing stops every dirt and the chair and restarts the
 * idle timer. Trigger relays report contacts by object, which start or stop the matching dirt, and
 * start the chair only after the drag has crossed a UFO object. Each ActionEnd counts one cleaned
 * item, and the success scene appears on the successNum-th call.
 */
using UnityEngine;

public class dragManager_clean_138C2 : MonoBehaviour {

	public Camera cam;
	public bool bStart = false;
	bool bTime=false;
	bool bDrag=false;
	Ray ray;
	RaycastHit hit;
	public GameObject sponge;
	public GameObject bubble;
	GameObject hitObj;
	Vector3 hitOriginPos;

	Vector3 targetScreenPos;
	Vector3 targetOffset;
	/// <summary>
	/// Set once the dragged sponge's ray hits a UFO-tagged object and never cleared in this class,
	/// so from then on it lets CollisionCheck2 start the chair.
	/// </summary>
	bool bSuccess = false;

	public GameObject[] dirts;
	int cnt = 0;

	public int successNum = 6;

	public GameObject chair;

	public float waitTime = 5.0f;
	float limitTime;
	public GameObject waitHandEff;

	public GameObject[] waitDialog;
	public GameObject successScene;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart) {
			InputListener();		
		}
		if (bTime) {
			TimeCheck();	
		}
	}

	void InputListener()
	{
		if (Input.GetMouseButtonDown (0)) {
		
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100))
			{
				if (hit.transform.gameObject.tag == "UFO") {
					bTime = false;
					waitHandEff.SetActive(false);
					limitTime = waitTime;
					bDrag = true;
					sponge.SetActive (true);
					bubble.SetActive(true);
					hitObj = hit.transform.gameObject;
					hitOriginPos = hit.transform.position;
				//  calculate the hitObj pos to screen coord
					targetScreenPos = cam.WorldToScreenPoint (hitOriginPos);
				  // calcuate the mouse pos to world coordinate and the offset between hitObj and ray hit
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z));
				
				}
			}
		}

		if(Input.GetMouseButtonUp(0))
		{
			bTime = true;
			bDrag=false;
			bubble.SetActive(false);
			for(int i = 0 ; i < dirts.Length ; i ++)
			{
				dirts[i].SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
			}
			if(chair != null)
				chair.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
		}

		if (bDrag) {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100))
			{
				Vector3 sponPos = new Vector3 (hit.point.x,
				                               hit.point.y,
				                               sponge.transform.position.z);
				// The sponge keeps its own z, so it slides in its plane while x and y follow the
				// surface under the pointer.
				sponge.transform.position = sponPos;

				if(hit.transform.gameObject.tag == "UFO")
				{
					bSuccess = true;
				}

			}
		}
	}

	void CollisionCheck(GameObject obj)
	{
		for(int i = 0 ; i < dirts.Length ; i ++)
		{
			// Dirts are matched by name, e.g. an object named dirt2 starts dirts[2]; names outside
			// dirt0 to dirt(Length-1) match nothing.
			if(obj.name == "dirt"+i)
			{
				dirts[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void CollisionCheck2(GameObject obj)
	{
		if(obj.name == "paintCol" && bSuccess)
		{
			chair.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void ExitTrigger()
	{
		if(chair != null)
			chair.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
	}
	
	void ExitTrigger2(GameObject obj)
	{
		for(int i = 0 ; i < dirts.Length ; i ++)
		{
			if(obj.name == "dirt"+i)
			{
				dirts[i].SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
			}
		}
	}


	void ActionEnd()
	{
		cnt ++;
		// Equality means success fires only on exactly the successNum-th call; later calls only
		// raise cnt.
		if(cnt == successNum)
		{
			SuccessAction();
		}

	}

	void SuccessAction()
	{
		ClickDisable ();
		successScene.SetActive (true);
	}


	
	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		// Idle hint: with waitTime 5, every 5 s without a press the hand effect and a random wait
		// dialog appear, then the countdown restarts.
		if (bTime) {
			if (limitTime < 0.0f) {
				limitTime = waitTime;
				waitHandEff.SetActive(true);
				waitDialog [Random.Range (0, waitDialog.Length)].SetActive (true);
			}
		}
	}

	void ClickEnable()
	{
		bStart = true;
		bTime = true;
	}

	void ClickDisable()
	{
		bStart = false;
		bTime = false;
	}

}
