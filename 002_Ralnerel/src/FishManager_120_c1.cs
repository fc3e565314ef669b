/*
 * Hands each fish its two tween targets once at Start, then starts the fish chosen by the last
 * touched plane and passes each finished fish on to the game manager. Camera points go to camTrans
 * and exit points to goOutTrans. A camera point may be fixed, random, or part of a shuffle for the
 * three-fish group. GameManager sends SetNowState with the plane index before
 * FishManagerActionStart reads it, so that index picks which fish start. A fish's finished exit
 * comes back as EndMove, which asks the game manager to CheckEnd.
 */
using UnityEngine;

public class FishManager_120_c1 : MonoBehaviour
{
	public GameManager_120_c1	gameCon;
	public GameObject[]			fishes;
	public Transform[]			f_cam 		= new Transform[3];
	public Transform[]			final_pos_l	= new Transform[2];
	public Transform[]			final_pos_r	= new Transform[2];
	int						nowState;
	
	void Start(){
		SettingFishes();
	}
	
	void Update(){
	}
	
	void SettingFishes(){
		SettingFishes_cam();
		SettingFishes_goOut();
	}
	void SettingFishes_cam(){
		fishes[0].GetComponent<Fish_120_c1>().camTrans = f_cam[0];		// Lobster
		fishes[4].GetComponent<Fish_120_c1>().camTrans = f_cam[0];
		fishes[5].GetComponent<Fish_120_c1>().camTrans = f_cam[0];
		fishes[8].GetComponent<Fish_120_c1>().camTrans = f_cam[0];
		
		fishes[6].GetComponent<Fish_120_c1>().camTrans = f_cam[0];
		// Random.Range with ints excludes the max, so this picks f_cam[1] or f_cam[2].
		fishes[7].GetComponent<Fish_120_c1>().camTrans = f_cam[Random.Range(1,3)];
		
		// Fishes 1 to 3 get their camera points here, one of the three points each.
		RandValue();
	}

	void SettingFishes_goOut(){
		// Random.Range(0,2) gives 0 or 1, choosing one of the two exit points on that side.
		fishes[0].GetComponent<Fish_120_c1>().goOutTrans = final_pos_r[Random.Range(0,2)];
		fishes[4].GetComponent<Fish_120_c1>().goOutTrans = final_pos_l[Random.Range(0,2)];
		fishes[5].GetComponent<Fish_120_c1>().goOutTrans = final_pos_r[Random.Range(0,2)];
		fishes[8].GetComponent<Fish_120_c1>().goOutTrans = final_pos_l[Random.Range(0,2)];
		
		fishes[1].GetComponent<Fish_120_c1>().goOutTrans = final_pos_r[0];
		fishes[2].GetComponent<Fish_120_c1>().goOutTrans = final_pos_r[1];
		fishes[3].GetComponent<Fish_120_c1>().goOutTrans = final_pos_l[Random.Range(0,2)];
		
		fishes[6].GetComponent<Fish_120_c1>().goOutTrans = final_pos_l[0];
		fishes[7].GetComponent<Fish_120_c1>().goOutTrans = final_pos_l[1];
	}

	void RandValue(){
		int[] nums = new int[3];
		for(int i=0;i<3;i++){ nums[i]=i; }
		 
		 int[] temp = new int[3];
		 // temp refers to the same array as nums, so the swaps below reorder nums itself.
		 temp = nums;
		 
		 for(int f=0; f<temp.Length; f++)
		 { 
			 int x = temp[f]; 
			 // randIndex is only 0 or 1 (int max is exclusive); e.g. from {0,1,2}, f=0 swaps with
			 // 1 giving {1,0,2}, f=1 swaps with 0 giving {0,1,2}, and f=2 swaps with 1 giving
			 // {0,2,1}. Swaps keep a permutation, so the three fish get distinct camera points.
			 int randIndex = Random.Range(0, temp.Length - 1); 
			 temp[f] = temp[randIndex]; 
			 temp[randIndex] = x; 
		 } 
		
		for(int i=0;i<3;i++){
			fishes[i+1].GetComponent<Fish_120_c1>().camTrans = f_cam[temp[i]];
		}
	}
	
	void SetNowState(int state){
		nowState = state;
	}
	
	void FishManagerActionStart(){
		// State 0 is the lobster, which starts a cutscene instead of swimming; a state with no
		// case does nothing.
		switch(nowState){
			case 0:
				fishes[0].SendMessage("LobsterActionStart");
				break;
			case 1:
				fishes[1].SendMessage("FishActionStart");
				fishes[2].SendMessage("FishActionStart");
				fishes[3].SendMessage("FishActionStart");
				break;
			case 2:
				fishes[4].SendMessage("FishActionStart");
				break;
			case 3:
				fishes[5].SendMessage("FishActionStart");
				break;
			case 4:
				fishes[6].SendMessage("FishActionStart");
				fishes[7].SendMessage("FishActionStart");
				break;
			case 5:
				fishes[8].SendMessage("FishActionStart");
				break;
			default:
				break;
		}
	}
	
	void EndMove(){
		Debug.Log("FishManager : endMove");
		gameCon.SendMessage("CheckEnd");
	}
}
