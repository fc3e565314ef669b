/*
 * After 2 s, this disables ActorChar on myChild and spins this object about its local z axis at
 * rotationSpeed degrees per second. StopAction re-enables ActorChar and halts the spin.
 */
using UnityEngine;
using System.Collections;

public class Spinner : MonoBehaviour {

	
	float tCycle;
	public float rotationSpeed; //회전 속도
	public GameObject myChild;
	private bool isSpinStart;
	
	
	void Start() { 
		Debug.Log("StartAction");
		isSpinStart = false;
		
		StartCoroutine("delayAction");
	}
	
	void Update() {
		//회전하기
		if(rotationSpeed != 0 && isSpinStart) {
		transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * rotationSpeed);
		}
	}
	
	IEnumerator delayAction() {
		yield return new WaitForSeconds(2.0f);
		myChild.GetComponent<ActorChar>().enabled = false;
		isSpinStart = true;
	}
	
	void StopAction() {
		myChild.GetComponent<ActorChar>().enabled = true;
		isSpinStart = false;
	}
}
