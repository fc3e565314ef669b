/*
 * Runs a trace-the-line drag game. While bStart is set and the left button is held, each frame
 * casts a ray from cam; every checkpoint in the Up, Mid or Down arrays that the pointer passes
 * over is switched off and counted. When a whole group is counted, a random dialog is shown and
 * that group's success line, guide line and drag effect are hidden. DragMove keeps the dragEff
 * objects under the pointer, and once all three counts reach their array lengths it sends
 * ActionStart to SuccessAction and clears bStart, so input stops. The Mid group is optional.
 */
using UnityEngine;

public class gameManager_s105c2game : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	
	public Camera cam;
	bool bDragState;
	
	public GameObject[] CheckColliderUp;
	public GameObject[] CheckColliderMid;
	public GameObject[] CheckColliderDown;
	
	public GameObject SuccessLineUp;
	public GameObject SuccessLineMid;
	public GameObject SuccessLineDown;
	
	public GameObject[] guideLine;
	
	public GameObject SuccessAction;
	
	int cntUp;
	int cntDown;
	int cntMid;
	
	Vector3 curPos;
	Vector3 curScreenPos;
	
	GameObject hitObj;
	
	public bool bStart;
	
	public GameObject[] dialog;
		
	int rand;
	
	public GameObject guideHand;
	
	public GameObject[] dragEff;
	
	/// <summary>
	/// bStart starts true, so input is read from the first Update; only DragMove clears it, once
	/// every checkpoint is counted.
	/// </summary>
	public gameManager_s105c2game()
	 {
		this.bStart = true;
	}

	public virtual void OnEnable ()
	{
		guideHand.SetActive(true);
	}
	
	public virtual  void  Update (){
		if(bStart){
			ClickCheck();
		}
	}

	
	public virtual  void  ClickCheck (){
		// A new value of 0, 1 or 2 is drawn every frame, so dialog needs at least three entries;
		// the value drawn in the frame a group completes picks that group's dialog.
		rand = Random.Range(0,3);
				if (Input.GetMouseButton(0)) {
					ray = cam.ScreenPointToRay(Input.mousePosition);
					if (Physics.Raycast (ray, out hit, 100)) {
						hitObj = hit.transform.gameObject;
						bDragState = true;
						
						if(hit.transform.name == "Plane")
							dragEff[0].SetActive(true);
						
						for (int j = 0; j < CheckColliderUp.Length; j++) {
							// A deactivated checkpoint is no longer hit by Physics.Raycast, so
							// each one adds to its count only once; e.g. with five Up colliders,
							// the dialog shows on the fifth distinct one passed over.
							if (hit.transform.gameObject == CheckColliderUp [j]) {
								CheckColliderUp [j].SetActive (false);
								guideHand.SetActive(false);
								cntUp++;
								if (cntUp == CheckColliderUp.Length) {
									dialog[rand].SetActive(true);
									SuccessLineUp.SetActive (false);
									guideLine[0].SetActive(false);
									dragEff[0].SetActive(false);
								}
							}
						}
						// With a Mid group, any hit turns on dragEff[2]. Without one, only a hit
						// on the object named Plane2 turns on dragEff[1], and guideLine[1] and
						// dragEff[1] belong to the Down group instead of guideLine[2] and
						// dragEff[2].
						if(CheckColliderMid.Length != 0){
							dragEff[2].SetActive(true);
						}else{
						if(hit.transform.name == "Plane2")
							dragEff[1].SetActive(true);
						}
						for (int j = 0; j < CheckColliderDown.Length; j++) {
							if (hit.transform.gameObject == CheckColliderDown [j]) {
								CheckColliderDown [j].SetActive (false);
								guideHand.SetActive(false);
								cntDown++;
								if (cntDown == CheckColliderDown.Length) {
									dialog[rand].SetActive(true);
									SuccessLineDown.SetActive (false);
									if(CheckColliderMid.Length != 0){
										guideLine [2].SetActive (false);
										dragEff[2].SetActive(false);
									}else{
										guideLine [1].SetActive (false);
										dragEff[1].SetActive(false);
									}
								}
							}
						}
						if(CheckColliderMid.Length != 0){
							for (int j = 0; j < CheckColliderMid.Length; j++) {
								if (hit.transform.gameObject == CheckColliderMid [j]) {
									dragEff[1].SetActive(true);
									CheckColliderMid [j].SetActive (false);
									guideHand.SetActive(false);
									cntMid++;
									if (cntMid == CheckColliderMid.Length) {
										dialog[rand].SetActive(true);
										SuccessLineMid.SetActive (false);
										guideLine [1].SetActive (false);
										dragEff[1].SetActive(false);
									}
								}
							}
						}
						}
						
					}
				// Releasing the button hides every drag effect. hitObj is never cleared, so
				// DragMove still runs each frame afterwards but does nothing while bDragState is
				// false.
				if(Input.GetMouseButtonUp(0)){
					for(int i=0 ;i<dragEff.Length ; i++)
						dragEff[i].SetActive(false);
					
					if(hitObj != null) bDragState = false;
				}
				
	
				if(hitObj != null){
					DragMove();
				}	
	}

	
	public virtual  void  DragMove (){
		if(bDragState){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				
				curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.5f);
				curPos = cam.ScreenToWorldPoint(curScreenPos);
				for(int i=0 ;i<dragEff.Length ; i++)
					dragEff[i].transform.position = curPos;
			}
			
			// Only the totals are compared, so with all three arrays empty the first press that
			// hits anything finishes the game.
			if(cntUp + cntDown + cntMid == CheckColliderUp.Length + CheckColliderDown.Length + CheckColliderMid.Length){
				
				SuccessAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				for(int i=0 ;i<dragEff.Length ; i++)
					dragEff[i].SetActive(false);
				
				bStart = false;
			}			
		}
	}
	public virtual void Main(){}
}
