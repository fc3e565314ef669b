/*
 * Chains randomly chosen background prefabs end to end. Start moves the starting background and
 * then spawns one clone from myBackgrounds. The clone is placed at the current background's Tail
 * in x and y, with ToPos's z. It then starts moving and becomes the new current background.
 */
using UnityEngine;

public class LoopBackground_Edge : MonoBehaviour {
	
	public enum Direction{ Left, Right } 
	
	public float speed;
	public	myBackground_e210w4 startBackground;
	public	myBackground_e210w4[] myBackgrounds;
	
	private int currentIndex;
	
	private myBackground_e210w4 currentBg;
	
	public	Transform ToPos;
	
	void Start () {
		
		currentBg = startBackground;
		startBackground.MovingStart();
		createNextBg();

	}
	
	public void createNextBg(){
		// Random.Range with int bounds excludes the maximum, so every index can be chosen. An
		// empty array gives 0, and indexing it fails.
		int rnd = Random.Range(0, myBackgrounds.Length);
		
		myBackground_e210w4 nextBg = Instantiate(myBackgrounds[rnd]) as myBackground_e210w4;
		nextBg.transform.position = new Vector3(currentBg.Tail.position.x,currentBg.Tail.position.y,ToPos.position.z); // 텔 위치로 좌표 전달
		nextBg.gameObject.SetActive(true);
		nextBg.MovingStart();
		
		currentBg = nextBg;
	}

	
	void movingBackground (GameObject targetBackground ,int index){
	}
	
	void endAfterMoving (GameObject targetBackground){

	}

}
