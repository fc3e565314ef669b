using UnityEngine;

public class WorldController : MonoBehaviour {

	void Awake() {
	}
	
	
	// Use this for initialization
	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
	}
	
	void ShowBuilding_chapter2(){
	}
	
	void ShowBuilding_chapter3(){
	}
	
	void ShowBuilding_chapter4(){
	}
	
	void ShowBuilding_chapter5(){
	}
	
	void ShowBuilding_chapter6(){
	}

	public GameObject scene_getCoin;
	
	void GetCoin(){
		
		// Throws if scene_getCoin was left unassigned in the Inspector; SetActive(true) does
		// nothing if it is already active.
		scene_getCoin.SetActive(true);
	}

}
