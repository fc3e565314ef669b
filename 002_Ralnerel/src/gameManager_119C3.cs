/*
 * Runs a find round in which the player drags a star across the scene. Pressing the object named
 * Plane enables the collider object and moves the star to each raycast hit while the button is
 * held. SuccessFind and FailFind end an attempt, and both clear bStart, so ClickEnable must run
 * before the next press. Successes one to three reveal matched pairs of objects in an order
 * shuffled once at Start; the fourth activates loadScene and disables this object. An idle timer
 * shows a hand hint and a wait action while bTime is true.
 */
using UnityEngine;

public class gameManager_119C3 : MonoBehaviour {
	GameObject hitObj;
	bool bDragState;
	bool bClickCheck;
	public bool bStart;
	public bool bTime;
	public float waitTime;
	float limitTime;
	public GameObject reactionChar;
	
	int successCnt;
	int[] randomNum = new int[3];
	public GameObject[] sGameObj;
	public GameObject[] fGameObj;
	
	GameObject[] sRandomObj = new GameObject[3];
	GameObject[] fRandomObj = new GameObject[3];
	
	public Camera cam;
	Ray ray;
	RaycastHit hit;
	Vector3 targetScreenPos;
	Vector3 targetOffset;
	Vector3 hitOriginPos;
	public GameObject star;
	
	public GameObject collider;
	public GameObject alphaAcion;
	public GameObject waitAcion;
	public GameObject loadScene;
	public GameObject waitHandEff;
	
	Vector3 curScreenPos;
	
	public AudioSource dragSE;

	void Start () {
		limitTime = waitTime;
		
		waitHandEff.SetActive(true);
		
		SetRandomObj();
	}
	
	void Update () {
		if(bStart){
			ClickCheck();
		}
		if(bTime){
			TimeCheck();
		}
	}
	
	void SetRandomObj()
	{
		for(int i=0; i<randomNum.Length; i++){
			// Draws 0 to 2; on a repeat, i -= 1 together with the loop's i++ redraws the same
			// slot, e.g. draws 1, 1, 0, 2 give {1, 0, 2}.
			randomNum[i] = Random.Range(0, randomNum.Length);
			for(int j=0; j< i; j++){
				if(randomNum[i] == randomNum[j]){ 
					i-=1;
					break;
				}
			}			
		}
	
		// The length of sGameObj drives this loop, so sGameObj and fGameObj need exactly three
		// entries to match the three-slot arrays.
		for(int i=0; i<sGameObj.Length; i++){
			// The same index picks from both arrays, so each s object stays paired with its f
			// object.
			sRandomObj[i] = sGameObj[randomNum[i]];
			fRandomObj[i] = fGameObj[randomNum[i]];
		}
	}
	
	void ClickCheck()
	{
		// This ray is built every frame but used only on a press; DragMove casts its own.
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit, 100))
			{
				// Only a hit on an object named exactly "Plane" starts a drag.
				if(hit.transform.gameObject.name == "Plane" && !bDragState)
				{
					dragSE.Play();
					
					// The collider object is enabled only during a drag.
					collider.collider.enabled = true;
					
					limitTime = waitTime;
					
					bTime = false;
					
					bDragState = true;
					
					waitHandEff.SetActive(false);
					
					alphaAcion.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
					
					hitObj = hit.transform.gameObject;
					
					hitOriginPos = hitObj.transform.position;
					targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// Release resumes the idle timer and fades back in; if FailFind or SuccessFind has
			// already cleared hitObj, this block is skipped.
			if(hitObj != null){
				bTime = true;
			
				bDragState = false;
				
				dragSE.Stop();
				
				collider.collider.enabled = false;
				
				alphaAcion.SendMessage("FadeIn", SendMessageOptions.DontRequireReceiver);
			
				hitObj = null;
			}
		}
		
		if(hitObj != null){
			DragMove();
		}
	}
	
		
	void DragMove()
	{
		if(bDragState){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				// The star follows the hit point in x and y, with z fixed at 0.5.
				curScreenPos = new Vector3(hit.point.x, hit.point.y, 0.5f);
				star.gameObject.transform.position = curScreenPos;
			}
		}
	}
	
	void FailFind()
	{
		dragSE.Stop();
		
		bStart = false;
		
		bDragState = false;
		
		collider.collider.enabled = false;
		
		hitObj = null;
	}
	
	void SuccessFind()
	{
		dragSE.Stop();
		
		successCnt ++;
		
		bStart = false;
		
		bDragState = false;
		
		collider.collider.enabled = false;
		
		hitObj = null;
		
		// successCnt values 1 to 3 reveal pairs 0 to 2 in the shuffled order.
		if(successCnt == 1){
			sRandomObj[0].SetActive(true);
			fRandomObj[0].SetActive(true);
		}
		else if(successCnt == 2){
			sRandomObj[1].SetActive(true);
			fRandomObj[1].SetActive(true);
		}
		else if(successCnt == 3){
			sRandomObj[2].SetActive(true);
			fRandomObj[2].SetActive(true);
		}
		else if(successCnt == 4){
			bStart = false;
			bTime = false;
			
			loadScene.SetActive(true);
			
			// Deactivating this object stops its Update from running.
			gameObject.SetActive(false);
		}
	}	
	
	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0.0f)
		{
			limitTime = waitTime;
			
			waitHandEff.SetActive(true);
			
			if(!reactionChar.audio.isPlaying)
				waitAcion.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ClickEnable()
	{
		// The fade-in is skipped before the first success.
		if(successCnt >= 1)
			alphaAcion.SendMessage("FadeIn", SendMessageOptions.DontRequireReceiver);
		
		bStart = true;
		
		bTime = true;
	}
}
