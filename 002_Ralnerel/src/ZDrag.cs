/*
 * Runs a sorting game. Six sheep start in shuffled slots, and the player drags each one over a
 * horizontal plane onto the pen matching its size. The game ends once three big and three small
 * sheep are placed. A press starts DragObject, which moves and clamps the sheep and tracks which
 * zone it is over. On release the code looks under the pointer and either accepts the sheep or
 * tweens it home. The wait timer is paused while dragging.
 */
using UnityEngine;
using System.Collections;

public class ZDrag : MonoBehaviour {
	
	public float speed = 10;
	public bool xAxis = true;
	public bool zAxis = false;
	
	Plane objPlane;
	Transform objTran;
	Camera cam;
	
	RaycastHit hit;
	float distance;
	
	GameObject curTarget;

	public GameObject centerWall;

	Vector3 originPos;
	int smallCount;
	int bigCount;

	public GameObject[] sheeps;
	public Transform[] sheepsPos;
	int[] sheepindex;

	public GameObject Dialog_BigFail;
	public GameObject Dialog_BigSuccess;
	public GameObject Dialog_SmallFail;
	public GameObject Dialog_SmallSuccess;
	public GameObject Dialog_End;

	public Transform LimitPos_SmallLeft;
	public Transform LimitPos_SmallRight;
	public Transform LimitPos_BigLeft;
	public Transform LimitPos_BigRight;
	public Transform LimitPos_Top;
	public Transform LimitPos_Bottom;

	public Transform Pos_EnableArea;
	
	bool isBigArea;
	bool isSmallArea;
	bool isReactionBigArea;
	bool isReactionSmallArea;
	bool isEnableArea;
	bool isInArae;
	bool isClear;

	public GameObject Eff_Guide;

	public Transform Ui_PositionBig;
	public Transform Ui_PositionSmall;
	
	public GameObject Eff_HandGuide;

	bool isFirstContact;

	public GameObject[] Dialog_touchAction;
	public GameObject[] Dialog_touchEndAction;

	WaitDialogPlayer waitPlayer;

	public AudioSource Snd_touchBegan;
	public AudioSource Snd_touchMove;
	public AudioSource Snd_touchRelease;

	bool isPlayDragSound;
		
	// Use this for initialization
	void Start () {
		//Drag시 마우스 위치를 컴퓨팅 하기위한 카메라
		if(camera != null)
			cam = camera;
		else
			cam = Camera.main;

		waitPlayer = transform.GetComponent<WaitDialogPlayer>();
		waitPlayer.SendMessage("timerStop");

		waitPlayer.SendMessage("timerStart");

		// After the shuffle, sheepindex[i] is the slot of sheep i. The release code also uses it
		// to send a wrongly dropped sheep home.
		sheepindex = new int[] {00,01,02,03,04,05};

		RandomSorting(sheepindex);

		// Each sheep gets its own index appended to its name, so sheep_big becomes sheep_big_0.
		// The release code reads that third part back.
		for(int i =  0; i < sheepindex.Length; i++)
		{
			sheeps[i].transform.position = sheepsPos[sheepindex[i]].position;
			sheeps[i].name = sheeps[i].name + "_" + i;
		}
		// While true, the next zone entry places the guide effect instantly instead of sliding it
		// there.
		isFirstContact = true;
	}

	/// <summary>
	/// Shuffles in place. Range(0,i+1) lets r equal i, so an element may stay in its slot.
	/// </summary>
	public void RandomSorting(int[] ary)
	{
		// With six elements, i runs 5, 4, 3, 2, 1, giving five swaps, each with a slot at or below
		// i.
		for(int i = ary.Length-1; i > 0; i--)
		{
			int r = Random.Range(0,i+1);
			int tmp = ary[i];
			ary[i] = ary[r];
			ary[r] = tmp;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		//터치시작시
		if(Input.GetMouseButtonDown(0))
		{
			// 마우스 지점으로 레이 발사
			if (Physics.Raycast (cam.ScreenPointToRay(Input.mousePosition), out hit,500))
			{
				//update
				curTarget = hit.transform.gameObject;
				
				if(curTarget == null)
					return;

				// Only names containing an underscore can be picked, and only a second part of big
				// or small starts a drag.
				if(curTarget.transform.name.Split('_').Length <= 1)
					return;

				// A sheep already placed in its pen (renamed sheep_*_t) cannot be picked up again.
				if(curTarget.transform.name.EndsWith("_t")) {
					curTarget = null;
					return;
				}
				
				if(curTarget.transform.name.Split('_')[1] == "big" || curTarget.transform.name.Split('_')[1] == "small") {

					if(Eff_HandGuide.activeSelf)
					{
						Eff_HandGuide.SetActive(false);
					}

					Snd_touchBegan.Play();
					waitPlayer.SendMessage("timerStop");
					// The parent's name must begin with a number followed by an underscore. A
					// parent named 2_x shows Dialog_touchAction[2].
					string selectMornNum = curTarget.transform.parent.gameObject.name.Split ('_')[0];
					int selectMornNumCnt = int.Parse(selectMornNum);

					Dialog_touchAction[selectMornNumCnt].SetActive(true);

					originPos = curTarget.transform.position;

					// A kinematic, gravity-free trigger collider lets the coroutine move the sheep
					// directly, without physics pushing it around.
					curTarget.rigidbody.isKinematic = true;

					curTarget.rigidbody.useGravity = false;

					curTarget.collider.isTrigger = true;
					StartCoroutine("DragObject");

					// Emission is raised to 80 while dragging; the release sets it back to 0.
					ParticleEmitter particle = curTarget.GetComponentInChildren<ParticleEmitter>();
					particle.minEmission = 80f;
					particle.maxEmission = 80f;
				}
			}
		}

		//터치종료시
		if(Input.GetMouseButtonUp(0))
		{
			// This return also skips the clear check below, so that check runs only after a sheep
			// is released.
			if(curTarget == null)
				return;
			
			if(curTarget.transform.name.Split('_').Length <= 1)
				return;
			
			if(curTarget.transform.name.Split('_')[1] == "big" || curTarget.transform.name.Split('_')[1] == "small") {

				string selectMornNum = curTarget.transform.parent.gameObject.name.Split ('_')[0];
				int selectMornNumCnt = int.Parse(selectMornNum);
				
				Dialog_touchEndAction[selectMornNumCnt].SetActive(true);

				Snd_touchRelease.Play();

				waitPlayer.SendMessage("timerStart");

				curTarget.collider.enabled = false;

				curTarget.collider.isTrigger = false;

				centerWall.collider.enabled = false;

				StartCoroutine("colliderEnabler",curTarget);
				StartCoroutine("colliderEnabler",centerWall);

				ParticleEmitter particle = curTarget.GetComponentInChildren<ParticleEmitter>();
				particle.minEmission = 0;
				particle.maxEmission = 0;

				// The sheep's own collider was just disabled, so the ray reaches what lies beneath
				// it. A pen floor or an already placed sheep of the same size counts as a correct
				// drop.
				GameObject hitObj = GetTouchObject();

				if(hitObj != null) {
					if((hitObj.name.Equals("SmallBottom") || hitObj.name.Equals("sheep_small_t")) &&
					   curTarget.transform.name.Split('_')[1] == "small") {
						// Physics resumes so the sheep falls into the pen. The _t name blocks
						// picking it up again and lets later sheep land on it.
						curTarget.rigidbody.isKinematic = false;
						curTarget.rigidbody.useGravity = true;
						curTarget.name = "sheep_small_t";
						Debug.Log("Sucsess");
						smallCount ++;
						Dialog_SmallSuccess.SetActive(true);
					}

					else if((hitObj.name.Equals("BigBottom") || hitObj.name.Equals("sheep_big_t")) &&
					        curTarget.transform.name.Split('_')[1] == "big") {
						curTarget.rigidbody.isKinematic = false;
						curTarget.rigidbody.useGravity = true;
						curTarget.name = "sheep_big_t";
						Debug.Log("Sucsess");
						bigCount ++;
						Dialog_BigSuccess.SetActive(true);
					}
					else
					{
						// Wrong drop: the index in the name gives the home slot, so sheep_small_3
						// returns to sheepsPos[sheepindex[3]]. touchTargetColEnAble runs when the
						// 0.5 s tween ends.
						string indexText = curTarget.transform.name.Split('_')[2];
						int index = int.Parse(indexText);

						int tarPosIndex = sheepindex[index];
						curTarget.collider.enabled = false; 
						curTarget.collider.isTrigger = true;
						iTween.MoveTo(curTarget,iTween.Hash("position",sheepsPos[tarPosIndex],
						                               "time",0.5f,
						                               "looptype",iTween.LoopType.none,
						                               "easetype",iTween.EaseType.linear,
						                               "oncomplete","touchTargetColEnAble",
						                               "oncompletetarget",gameObject,
						                               "oncompleteparams",curTarget));
						Debug.Log("fail");
					
						// A fail dialog shows only if the sheep was not over its own zone, the
						// guide had been placed, and the sheep was outside the band between
						// Pos_EnableArea and LimitPos_Bottom.
						if(curTarget.transform.name.Split('_')[1] == "big"
						   && !isBigArea && !isFirstContact && !isEnableArea) {
							Dialog_BigFail.SetActive(true);
						}

						else if(curTarget.transform.name.Split('_')[1] == "small"
						        && !isSmallArea && !isFirstContact && !isEnableArea) {
							Dialog_SmallFail.SetActive(true);
						}
						isFirstContact = true;
					}
				}
				else {
					// Nothing lies under the pointer, so the sheep is sent home as for a wrong
					// target.
					string indexText = curTarget.transform.name.Split('_')[2];
					int index = int.Parse(indexText);
					
					int tarPosIndex = sheepindex[index];
					curTarget.collider.enabled = false; 
					curTarget.collider.isTrigger = true;
					iTween.MoveTo(curTarget,iTween.Hash("position",sheepsPos[tarPosIndex],
					                               "time",0.5f,
					                               "looptype",iTween.LoopType.none,
					                               "easetype",iTween.EaseType.linear,
					                               "oncomplete","touchTargetColEnAble",
					                               "oncompletetarget",gameObject,
					                               "oncompleteparams",curTarget));
					Debug.Log("fail");

					if(curTarget.transform.name.Split('_')[1] == "big"
					   && !isBigArea && !isFirstContact && !isEnableArea) {
						Dialog_BigFail.SetActive(true);
					}
					
					else if(curTarget.transform.name.Split('_')[1] == "small"
					        && !isSmallArea && !isFirstContact && !isEnableArea) {
						Dialog_SmallFail.SetActive(true);
					}
					isFirstContact = true;
				}
				Eff_Guide.SetActive(false);
				curTarget = null;
				
			}

			// Once three sheep of each size are placed, the end dialog shows and the wait timer
			// stays stopped.
			if(bigCount >= 3 && smallCount >= 3) {
				isClear = true;
				Debug.Log("Clear");

				Dialog_End.SetActive(true);
				waitPlayer.SendMessage("timerStop");
			}
		}
	}

	/// <summary>
	/// iTween calls this with the sheep as oncompleteparams, making its collider solid again.
	/// </summary>
	void touchTargetColEnAble(GameObject curTarget){
		curTarget.collider.enabled = true;
		curTarget.collider.isTrigger = false;
	}

	//드래그시작
	IEnumerator DragObject()
	{
		//update
		objTran = hit.transform;
		// The pointer ray meets a horizontal plane through the grab point, so the sheep keeps its
		// height. An axis switched off by xAxis or zAxis keeps its current value.
		objPlane = new Plane(Vector3.up, objTran.position);
		
		while(Input.GetMouseButton(0))
		{

			// playDragSound holds isPlayDragSound for one second, so the move sound restarts at
			// most once a second.
			if(!isPlayDragSound)
				StartCoroutine(playDragSound());

			//update
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			objPlane.Raycast(ray, out distance);
			Vector3 newPos;
			
			newPos = ray.GetPoint(distance);
			
			if (!xAxis)
				newPos.x = objTran.position.x;
			if (!zAxis)
				newPos.z = objTran.position.z;
			
			// The sheep is moved first, then clamped in local space: z is capped at -15 and x held
			// within -7.8 to 12. A local x of 20 snaps to 12.
			objTran.position = newPos;
			
			//Z축 및 X축 범위체크
			if(objTran.localPosition.z >= -15f)
				objTran.localPosition = new Vector3(objTran.localPosition.x, objTran.localPosition.y, -15f);
			
			if(objTran.localPosition.x >= 12f)
				objTran.localPosition = new Vector3(12f, objTran.localPosition.y, objTran.localPosition.z);
			
			if(objTran.localPosition.x <= -7.8f)
				objTran.localPosition = new Vector3(-7.8f, objTran.localPosition.y, objTran.localPosition.z);



			// Three bands by z. Between Pos_EnableArea and LimitPos_Bottom, only the guide reacts.
			// Between LimitPos_Bottom and LimitPos_Top, isSmallArea and isBigArea are set.
			// Anywhere else, every flag clears. Each band yields and continues, which skips the
			// later tests that frame.
			if(Pos_EnableArea.position.z < objTran.position.z)
			{
				if(LimitPos_Bottom.position.z > objTran.position.z)
				{
					isEnableArea = true;
					// The guide moves only on entering a pen's x range. The isReaction flag
					// prevents repeat calls while the sheep stays inside.
					if(LimitPos_SmallLeft.position.x <= objTran.position.x &&
					   LimitPos_SmallRight.position.x >= objTran.position.x && !isReactionSmallArea) {
						GuideLineController(Ui_PositionSmall);
						isReactionSmallArea = true;
					}
					else if(LimitPos_SmallLeft.position.x >= objTran.position.x ||
					   LimitPos_SmallRight.position.x <= objTran.position.x) {
						
						if(isReactionSmallArea){
							isReactionSmallArea = false;
							Debug.Log("OutSmallArea");
						}
					}

					if(LimitPos_BigLeft.position.x <= objTran.position.x &&
					   LimitPos_BigRight.position.x >= objTran.position.x && !isReactionBigArea) {
						GuideLineController(Ui_PositionBig);
						isReactionBigArea = true;
					}
					else if(LimitPos_BigLeft.position.x >= objTran.position.x ||
					   LimitPos_BigRight.position.x <= objTran.position.x) {
						
						if(isReactionBigArea){
							isReactionBigArea = false;
							Debug.Log("OutBigArea");
						}
					}
					yield return 0;
					continue;
				}
			}

			if(LimitPos_Top.position.z >= objTran.position.z){
				if(LimitPos_Bottom.position.z < objTran.position.z){
					// Clearing the first band's flags lets the guide react again if the sheep goes
					// back there.
					isEnableArea = false;
					isReactionBigArea = false;
					isReactionSmallArea = false;

					if(LimitPos_SmallLeft.position.x <= objTran.position.x &&
					   LimitPos_SmallRight.position.x >= objTran.position.x && !isSmallArea) {
						Debug.Log("InSmallArea");
						isSmallArea = true;
						GuideLineController(Ui_PositionSmall);
					}
					else if(LimitPos_SmallLeft.position.x >= objTran.position.x ||
					   LimitPos_SmallRight.position.x <= objTran.position.x) {

						if(isSmallArea){
							isSmallArea = false;
							Debug.Log("OutSmallArea");
						}
					}

					if(LimitPos_BigLeft.position.x <= objTran.position.x &&
					   LimitPos_BigRight.position.x >= objTran.position.x && !isBigArea) {
						Debug.Log("InBigArea");
						isBigArea = true;
						GuideLineController(Ui_PositionBig);
					}
					else if(LimitPos_BigLeft.position.x >= objTran.position.x ||
					   LimitPos_BigRight.position.x <= objTran.position.x) {
						
						if(isBigArea){
							isBigArea = false;
							Debug.Log("OutBigArea");
						}
					}

					yield return 0;
					continue;
				}
			}

			// If the guide was shown, it hides, and the next zone entry snaps it into place again.
			Debug.Log("Area out");
			isSmallArea = false;
			isBigArea = false;
			isReactionBigArea = false;
			isReactionSmallArea = false;

			if(!isFirstContact) {
				isFirstContact = true;
				Eff_Guide.SetActive(false);
			}
			

			yield return 0;
		}
	}

	IEnumerator playDragSound()
	{
		isPlayDragSound = true;

		Snd_touchMove.Play();
		yield return new WaitForSeconds(1);

		isPlayDragSound = false;
	}

	IEnumerator colliderEnabler(GameObject target) {
		yield return new WaitForSeconds(0.1f);
		target.collider.enabled = true;
	}

	/// <summary>
	/// On first contact, any tween on the guide is stopped and it jumps to the pen. After that, it
	/// slides there over 0.5 s.
	/// </summary>
	void GuideLineController(Transform selectedPos) {
		if(isFirstContact) {
			iTween.Stop (Eff_Guide);
			isFirstContact = false;
			Eff_Guide.transform.position = selectedPos.position;
			Eff_Guide.SetActive(true);
		}
		else {
			iTween.MoveTo (Eff_Guide, iTween.Hash ("position", selectedPos, 
			                                       "time", 0.5f,
			                                       "easetype", iTween.EaseType.easeOutExpo,
			                                       "delay", 0f));
		}
	}
	
	//위치정보를 받아 터치지점에 오브젝트 오브젝트 확인
	GameObject GetTouchObject()
	{
		RaycastHit hit;
		GameObject selObject = null;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		// Unlike the press raycast, this one has no tag or name filter and no distance limit.
		if(Physics.Raycast(ray.origin, ray.direction*10, out hit))
		{
			selObject = hit.collider.gameObject;
		}
		
		return selObject;
	}
}
