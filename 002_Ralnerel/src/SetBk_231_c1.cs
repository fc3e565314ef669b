/*
 * At Start, fills the controller's slots 0-5 with one variant of each NPC and slot 6 with a star.
 * Each NPC's fail dialog goes to DialogData[4+i] and the success dialog goes to DialogData[3]. For
 * every slot it also activates the chosen object's parent, copies that object's startMovePoint as
 * the camera zoom point and records the parent as the slot's tree.
 */
using UnityEngine;

public class SetBk_231_c1 : MonoBehaviour {

	private const int MAX_NPC = 7;

	public GameController_231_c1 gameController;

	public GameObject[] npc01;
	public GameObject[] npc02;
	public GameObject[] npc03;
	public GameObject[] npc04;
	public GameObject[] npc05;
	public GameObject[] npc06;

	public GameObject[] stars;

	public GameObject[] dlgFail01;
	public GameObject[] dlgFail02;
	public GameObject[] dlgFail03;
	public GameObject[] dlgFail04;
	public GameObject[] dlgFail05;
	public GameObject[] dlgFail06;
	public GameObject[] dlgSuccess;

	private GameObject[] npcs = new GameObject[MAX_NPC];
	private GameObject[] trees = new GameObject[MAX_NPC];

	// Use this for initialization
	void Start () {
	
		if(gameController != null){
			SetBk();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void SetBk(){
		int charIndex = 0;
		int outfitIndex = 0;
		for(int i=0; i<MAX_NPC; i++){
			switch(i){
			case 0:
				// Random.Range with int bounds excludes the upper bound, so the pick is always a
				// valid index into npc01. The same index selects the matching dialog.
				outfitIndex = Random.Range(0, npc01.Length);
				gameController.targetObjects[i] = npc01[outfitIndex];
				gameController.DialogData[4+i] = dlgFail01[outfitIndex];
				break;
			case 1:
				outfitIndex = Random.Range(0, npc02.Length);
				gameController.targetObjects[i] = npc02[outfitIndex];				
				gameController.DialogData[4+i] = dlgFail02[outfitIndex];
				break;
			case 2:
				// No new pick is made here: case 2 reuses the outfitIndex drawn for npc02. npc03
				// and dlgFail03 therefore need at least as many entries as npc02.
				gameController.targetObjects[i] = npc03[outfitIndex];
				gameController.DialogData[4+i] = dlgFail03[outfitIndex];
				break;
			case 3:
				outfitIndex = 0;
				gameController.targetObjects[i] = npc04[outfitIndex];
				gameController.DialogData[4+i] = dlgFail04[outfitIndex];
				break;
			case 4:
				outfitIndex = Random.Range(0, npc05.Length);
				gameController.targetObjects[i] = npc05[outfitIndex];
				gameController.DialogData[4+i] = dlgFail05[outfitIndex];
				break;
			case 5:
				outfitIndex = 0;
				gameController.targetObjects[i] = npc06[outfitIndex];
				gameController.DialogData[4+i] = dlgFail06[outfitIndex];
				break;	
			case 6:
				outfitIndex = 0;
				gameController.targetObjects[i] = stars[outfitIndex];
				gameController.DialogData[3] = dlgSuccess[outfitIndex];
				break;	
			}
			gameController.targetObjects[i].transform.parent.gameObject.SetActive (true);
			// Every chosen object must carry MoveAction_231_c1 and have a parent.
			gameController.cameraZoomPoint[i] = gameController.targetObjects[i].GetComponent<MoveAction_231_c1>().startMovePoint;
			gameController.targetTrees[i] = gameController.targetObjects[i].transform.parent.gameObject;
		}
		
	}
}
