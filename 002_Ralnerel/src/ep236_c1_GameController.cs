/*
 * Runs a vacuum round over eight spots, each holding a random rubbish clone or one of two
 * npcFlower objects. A touch on a spot either sends the camera controller to vacuum the rubbish
 * there or asks a flower object to react. The first rubbish appears at spot 1 and GuideAnswer
 * vacuums it; after each vacuum, RubbishScaleMove calls ActionEndCamerAction, which makes
 * TimeCheck rebuild the spots through SettingCreateObj and re-enable touch two seconds later.
 * Spots are matched to hit objects by name, and per-spot flag arrays track what each spot holds.
 * Update also handles the idle prompt, the timed end of the round and a marker for missed touches.
 */
using UnityEngine;
using System.Collections;

public class ep236_C1_GameController : MonoBehaviour {
	
	public GameObject[] rubbish;
	public GameObject[] npcFlower;
	public GameObject[] successSound;
	public GameObject startSound;
	public GameObject[] failSound;
	public GameObject[] waitSound;
	public GameObject[] rubbishCreatPos;
	public Transform[] rubbishViewPos;
	public GameObject hoover;
	public GameObject hooverInputEff;
	public GameObject checkCubehoover;
	public GameObject camerMoveCon;
	public GameObject uiHandEff;	
	public GameObject completeDialog;
	
	public GameObject failTouchEff;
	private Plane objPlane;
	private GameObject target;
	private float distance;
	
	public GameObject successSe;
	public GameObject failSe;
	private bool leftAndRigthBool;
	private bool gameTimeBool;
	private bool failTimeBool;
	
	private Ray ray;
	private RaycastHit hit;     
    private GameObject hitObj;
	public  Camera cam;
	
	private float checkTime = Mathf.Infinity;
	private float endTime = Mathf.Infinity;
	
	/// <summary>
	/// rubbishArrary holds a shuffle of 0 to 7, with entries 0 to 5 used as rubbish spots and
	/// entries 6 and 7 as flower spots; selectArrary is the identity, so
	/// rubbishArrary[selectArrary[i]] equals rubbishArrary[i].
	/// </summary>
	private int[] rubbishArrary = new int[8];
	private int[] selectArrary = {0,1,2,3,4,5,6,7};
	
	/// <summary>
	/// checkArrary[k] is the spot given the k-th flower and checkFlowerAndFly[k] is which npcFlower
	/// sits there; CreateFlower fills both in call order.
	/// </summary>
	private int[] checkArrary = new int[2];
	private int[] checkFlowerAndFly = new int[3];
	
	public bool isTouchEnable = false;
	public bool isTouchMove = false;
	
	/// <summary>
	/// isrubbishCreateCheck marks a spot as occupied, by rubbish or by a flower; only occupied
	/// spots react to a touch.
	/// </summary>
	private bool[] isrubbishCreateCheck = new bool[8];
	private bool[] isrubbishBool = new bool[8];
	private bool[] isflowerBool = new bool[8];
	private GameObject[] rubbishAndFlowerClone = new GameObject[8];
	
	public float waitActionDelay;
	public float endActionTimeDelay;
	
	private bool bEndAction;
	private bool bWaitAction;
	private bool bWaiting;
	
	private bool starDelayBool;
	private bool successDealyBool;
	private bool actionEndDelayBool;
	
	private bool flowerAndRubbishBool = false;
	private bool touchActionBool = false;
	
	private int selectNum;
	private int gameCount;
	private GameObject tempObj;
	
	private int cameraNum;
	
	private int checkCount;
	
	private void SetCheckTimeNow(){
		checkTime = Time.time;		
	}
	
	private void SetCheckTimeMax(){
		checkTime = Mathf.Infinity;
	}
	
	void Start () {
		for(int i = 0; i < 8; i++){
			isrubbishCreateCheck[i] = false;
			isrubbishBool[i] = false;
			isflowerBool[i] = false;
		}
		// The hoover check collider stays off until a vacuum starts, so no rubbish piece can be
		// triggered early.
		checkCubehoover.transform.collider.enabled = false;
		endTime = Time.time;
		
		starDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void Update () {
	
		if(!bEndAction && Time.time > endTime + endActionTimeDelay) {
			Debug.Log("bEndAction bEndAction");
			
			bEndAction = true;
			// Unlike the idle prompt, the end of the round disables touch at once.
			isTouchEnable = false;
			
			StopCoroutine("WaitCheck");
			StartCoroutine("WaitCheck");
		}
		
		if(isTouchEnable && !bEndAction) {
				
			// hoover delayAction
			if(Time.time > (checkTime + waitActionDelay)){
				// The miss marker is removed before the idle prompt plays.
				DestoryTemp();
				
				bWaitAction = true;
				SetCheckTimeNow();
			
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
			
		} else {
			SetCheckTimeNow();
		}
		
		
		// touch
		if(Input.touchCount > 0){
       	
        	for(int i=0; i<Input.touchCount; i++){
            	Touch touch = Input.GetTouch(i);
            	
            	if(touch.phase == TouchPhase.Began){
					if(isTouchEnable){
						
		                // touch check
		                Ray ray = cam.ScreenPointToRay(touch.position);
         				
		                if (Physics.Raycast(ray, out hit)){
							
							hitObj = hit.transform.gameObject;
							Debug.Log("hitObj.name  ::" + hitObj.name);
							uiHandEff.SetActive(false);
							
							// Finds the touched spot by name. If no spot matches, selectNum keeps
							// its old value and touchActionBool stays false, so the touch is
							// treated as a miss.
							for(int j = 0; j < 8; j++){
								if(hitObj.name == rubbishCreatPos[j].name){
									
									selectNum = j;
									cameraNum = j;
									touchActionBool = true;
								}
							}
							
							if(isrubbishCreateCheck[selectNum] && touchActionBool){
								
								flowerAndRubbishBool = false;
								// A spot listed in checkArrary holds a flower: the first flower
								// gets CheckFlwoer on npcFlower[0], the second gets CheckButterFly
								// on npcFlower[1].
								for(int j = 0; j < 2; j++){
									if(checkArrary[j] == cameraNum ){
										
										Debug.Log("checkArrary[i] checkArrary[i]:" + checkArrary[j]);
										
										isflowerBool[j] = false;										
										
										isTouchEnable = false;
										touchActionBool = false;
										
										isrubbishCreateCheck[cameraNum] = false;
										flowerAndRubbishBool = true;
										
										if(checkFlowerAndFly[j] == 0){
											npcFlower[0].SendMessage("CheckFlwoer",cameraNum,SendMessageOptions.DontRequireReceiver);
										} else {
											npcFlower[1].SendMessage("CheckButterFly",cameraNum,SendMessageOptions.DontRequireReceiver);
										}
										break;
									} 
								}
								
								// Otherwise the spot holds rubbish: the hoover collider is enabled
								// and the camera moves to that spot, and touch stays off until
								// TimeCheck re-enables it after the rebuild.
								if(!flowerAndRubbishBool && touchActionBool){
									touchActionBool = false;
									isrubbishBool[cameraNum] = false;	
									isTouchEnable = false;
									isrubbishCreateCheck[cameraNum] = false;
									
									flowerAndRubbishBool = true;
									checkCubehoover.transform.collider.enabled = true;
									camerMoveCon.SendMessage("camerActionMove",cameraNum,SendMessageOptions.DontRequireReceiver);
								}
							}else{
								
								Debug.Log("noTouch noTouch");
								// A miss keeps touch enabled, plays the fail sound and drops a
								// marker where the touch ray meets a plane with normal
								// Vector3.back through the hit object.
								isTouchEnable = true;
								failSe.SetActive(true);
								
                 				target = hitObj;
		         				
                 				objPlane = new Plane(Vector3.back, target.transform.position);
         				        ray = cam.ScreenPointToRay(touch.position);
         				
				                objPlane.Raycast(ray, out distance);
				                Vector3 moveToPos = ray.GetPoint(distance);
		         				
								Vector3 lookingAt = new Vector3(moveToPos.x, moveToPos.y, moveToPos.z);
								
								CreateTouchEff(lookingAt);
							}
		                } 
					}
				}
			}
		}
	}
	
	void CreateTouchEff(Vector3 HitPos){
		// Only one marker exists at a time; TimeCheck removes it one second later.
		DestoryTemp();
		
		GameObject create = Instantiate(failTouchEff, HitPos, failTouchEff.transform.rotation) as GameObject;	
		tempObj = create;
		
		tempObj.SetActive(true);

		failTimeBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");	
	}
	
	void DestoryTemp(){
		if(tempObj != null){
			Destroy(tempObj);
		}
	}
	
	/// <summary>
	/// Vacuums spot 1, where TimeCheck placed the first rubbish, as if that spot had been touched.
	/// </summary>
	void GuideAnswer(){
		successSe.SetActive(false);
		successSe.SetActive(true);
		
		selectNum = 1;
		cameraNum = 1;
		
		isrubbishBool[1] = false;	
		isTouchEnable = false;
		isrubbishCreateCheck[1] = false;
		flowerAndRubbishBool = true;
		checkCubehoover.transform.collider.enabled = true;
		
		camerMoveCon.SendMessage("camerActionMove",1,SendMessageOptions.DontRequireReceiver);
	}
	
	void ActionEndCamerAction(){
		
		Debug.Log("ActionEndCamerAction");
		
		// The guard makes repeated calls do nothing until TimeCheck clears it, two seconds after
		// rebuilding the spots.
		if(!actionEndDelayBool){
			actionEndDelayBool = true;
			successDealyBool = true;

			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
	
	void GuideEndAction(){
		
	}

	void SettingObjRubbish(){
		
	}
	
	
	void SettingCreateObj(){
		
		
		// The first rebuild shuffles the spots and places the flowers; later rebuilds keep that
		// layout, recreate rubbish in the six rubbish spots and mark the flower spots as occupied
		// again.
		if(gameCount == 0){
			
			// Reshuffles until the spot just vacuumed is not a flower spot. Example: after
			// vacuuming spot 1, the shuffle {4,0,6,1,7,5,2,3} is kept; rubbish goes to spots 4, 0,
			// 6, 7 and 5, spot 1 stays empty, and spots 2 and 3 get npcFlower[0] and npcFlower[1].
			do {
				RadomRubbishArrary();
			} while(selectNum == rubbishArrary[selectArrary[6]] || selectNum == rubbishArrary[selectArrary[7]]);
			
			for(int i = 0; i < 6; i++){
				
				// Flags are cleared first so that CreateRubbish, which skips occupied spots, can
				// refill them.
				Destroy(rubbishAndFlowerClone[rubbishArrary[selectArrary[i]]]);
				isrubbishBool[rubbishArrary[selectArrary[i]]] = false;
				isflowerBool[rubbishArrary[selectArrary[i]]] = false;
				isrubbishCreateCheck[rubbishArrary[selectArrary[i]]] = false;
			}
			
			for(int i = 0; i < 6; i++){
				if(selectNum == rubbishArrary[selectArrary[i]]){
					continue;
				}
				CreateRubbish(rubbishArrary[selectArrary[i]]);				
			}
			
			for(int i = 6; i < 8; i++){
				if(selectNum == rubbishArrary[selectArrary[i]]){
					continue;
				}
				CreateFlower(rubbishArrary[selectArrary[i]]);
			}
			
		}else{				
						
			for(int i = 0; i < 6; i++){
				Destroy(rubbishAndFlowerClone[rubbishArrary[selectArrary[i]]]);
				isrubbishBool[rubbishArrary[selectArrary[i]]] = false;
				isflowerBool[rubbishArrary[selectArrary[i]]] = false;
				isrubbishCreateCheck[rubbishArrary[selectArrary[i]]] = false;
			}
			
			for(int i = 0; i < 6; i++){
				if(selectNum == rubbishArrary[selectArrary[i]]){
					continue;
				}
				CreateRubbish(rubbishArrary[selectArrary[i]]);				
			}
			
			for(int i = 6; i < 8; i++){
				if(selectNum == rubbishArrary[selectArrary[i]]){
					continue;
				}
				isrubbishCreateCheck[rubbishArrary[selectArrary[i]]] = true;
				isflowerBool[rubbishArrary[selectArrary[i]]] = true;
			}
		}
	}

	
	void RadomRubbishArrary(){
		
		int[] temp = {0,1,2,3,4,5,6,7};
		
		// Each position is swapped with a random one, so the result is always a permutation of 0
		// to 7.
		for(int i = 0; i < temp.Length; i ++){
			
			int ran = randomIndex();
			int rad = temp[ran];
			
			temp[ran] = temp[i];
			temp[i] = rad;
		}
		
		for(int i = 0; i < 8; i++){
			rubbishArrary[i] = temp[i];
		}
	}
	
	int randomIndex(){
		return Random.Range(0,8);
	}
	
	int randomFiveIndex(){
		return Random.Range(0,6);
	}
	
	/// <summary>
	/// Picks prefab 0 to 7, so rubbish needs at least eight entries, and places the clone at the
	/// spot's position.
	/// </summary>
	void CreateRubbish(int Index){	
		if(isrubbishCreateCheck[Index]){return;}
		
		int ran = Random.Range(0,8);
		
		GameObject create = Instantiate(rubbish[ran], rubbishCreatPos[Index].transform.position, rubbish[ran].transform.rotation) as GameObject;	
		
		create.SetActive(true);	
		rubbishAndFlowerClone[Index] = create;
		
		isrubbishBool[Index] = true;
		isrubbishCreateCheck[Index] = true;
	}
	
	void CreateFlower(int Index){
		
		if(isrubbishCreateCheck[Index]){return;}
		
		Debug.Log("CreateFlower CreateFlower Index :: " + Index);
		
		// The flower chosen is the number of flowers placed so far, so the first call moves
		// npcFlower[0] and the second moves npcFlower[1].
		int ran = checkCount;
		
		npcFlower[ran].transform.position = rubbishCreatPos[Index].transform.position;
		isflowerBool[Index] = true;
		isrubbishCreateCheck[Index] = true;
		
		checkArrary[checkCount] = Index;
		checkFlowerAndFly[checkCount] = ran;
		checkCount++;
	}
	
	void IsTouchEnableTrue(){
		isTouchEnable = true;
	}
	
	
	IEnumerator TimeCheck() {

    	while(true){
			
			if(starDelayBool){
				starDelayBool = false;
				yield return new WaitForSeconds(1.0f);
				CreateRubbish(1);
				
			}else if(successDealyBool){
				successDealyBool = false;

				SettingCreateObj();
				
				// startSound plays only after the first rebuild.
				if(gameCount == 0){
					gameCount ++;
					startSound.SetActive(true);
				}
				
				yield return new WaitForSeconds(2.0f);
				checkCubehoover.transform.collider.enabled = false;
				isTouchEnable = true;
				
				actionEndDelayBool = false;
				flowerAndRubbishBool = false;
				
			}else if(failTimeBool){
				failTimeBool = true;
				yield return new WaitForSeconds(1.0f);
				DestoryTemp();
			}
        
        	yield return null;
    	}
    }
	
	/// <summary>
	/// When idle, one of two wait sounds plays and the countdown restarts 1.3 s later. At the end,
	/// rubbish in the six rubbish spots is removed after 3 s, the camera controller gets EndAction
	/// 1 s later, and the completion dialog appears 0.3 s after that.
	/// </summary>
	IEnumerator WaitCheck() {

    	while(true){
			
			if(bWaitAction){
				bWaitAction = false;
				
				int ran = Random.Range(0,2);
				waitSound[ran].SetActive(true);
				
				yield return new WaitForSeconds(1.3f);
		        
				SetCheckTimeNow();
				
			}else if(bEndAction){
				
				yield return new WaitForSeconds(3.0f);
				
				for(int i = 0; i < 6; i++){
					
					if(rubbishAndFlowerClone[rubbishArrary[selectArrary[i]]] != null){
						Destroy(rubbishAndFlowerClone[rubbishArrary[selectArrary[i]]]);
					}
				}	
				
				yield return new WaitForSeconds(1.0f);
				camerMoveCon.SendMessage("EndAction",SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.3f); 
				completeDialog.SetActive(true);
			}
        
        	yield return null;
    	}
    }
}
