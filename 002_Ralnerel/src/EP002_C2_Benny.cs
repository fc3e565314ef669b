/*
 * Drives one character's umbrella change: ChangeUmbrella spawns a copy of Eff_Change and plays the
 * Animator's Action state. A coroutine then waits until the Idle state returns before reporting
 * this object's name to GameManager's ChangeUmbrellaComplete.
 */
using UnityEngine;
using System.Collections;

public class EP002_C2_Benny : MonoBehaviour {

	public GameObject GameManager;
	
	public GameObject Eff_Touch;
	public GameObject SE_Touch;
	public GameObject Eff_Change;
	public GameObject SE_Change;

	public float fRainActionTypeNumber;
	public float fActionTypeNumber = 71.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartTouchEff(){

		if(Eff_Touch != null){
			Eff_Touch.SetActive(true);
			// The touch sound plays only when Eff_Touch is assigned.
			SE_Touch.audio.Play();
		}

	}
	
	public void StopTouchEff(){
		
		if(Eff_Touch != null){
			Eff_Touch.SetActive(false);
		}

	}

	public void ChangeEff(){
		
		GameObject newObj = Instantiate(Eff_Change, Eff_Change.transform.position,Eff_Change.transform.rotation) as GameObject;
		newObj.SetActive(true);
			
		SE_Change.audio.Play();
		
	}

	public void ChangeUmbrella(){
		
		ChangeEff();
		
		GetComponent<Animator>().SetFloat("ActionType",fActionTypeNumber);	
		GetComponent<Animator>().Play("Action");

		StartCoroutine("ChangeUmbrellaCoroutine");
	}

	IEnumerator ChangeUmbrellaCoroutine() {
		
		// The half-second delay gives the Animator time to leave Idle before polling starts.
		yield return new WaitForSeconds(0.5f);
		
		while(true){
			
			if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle")){
				ChangeUmbrellaComplete();
				break;
			}
			
			yield return null;
		}
	}

	public void ChangeUmbrellaComplete(){

		Eff_Change.SetActive(false);
		// The manager tells characters apart by this name: one containing "Tico" maps to index 1,
		// any other to 0.
		GameManager.SendMessage("ChangeUmbrellaComplete",this.gameObject.name);

	}

	public void StartRain(){

	}
}
