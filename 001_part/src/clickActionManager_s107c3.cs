/*
 * Makes three characters react to clicks: a click raycast from targetCamera, up to 100 units, that
 * hits an object named Benny, Isa or npc_Tico hides the hand guide, plays touchSE at the origin
 * and holds that character's Animator Action flag for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class clickActionManager_s107c3 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	public Camera targetCamera;
	
	private GameObject hitGameObject;
	public GameObject benny;
	public GameObject isa;
	public GameObject tico;
	public GameObject handGuide;
	
	public AudioClip touchSE;
	
	
	public Vector3 hitObjPos;
	
	public void Start () {
	}
	
	public void Update () {
		if (Input.GetMouseButtonDown(0)) {
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f)) {
				hitGameObject = hit.transform.gameObject;
				
				hitObjPos = hitGameObject.transform.position;
				// The name check in SetAnimation runs at once, before its first yield, so a later
				// click that replaces hitGameObject cannot change the branch this click took.
				StartCoroutine(SetAnimation());
			}
		}
	}
	
	
	
	//아이들 동작
	public IEnumerator  SetAnimation() {
		if(hitGameObject.name == "Benny"){
			handGuide.SetActive(false);
			if(touchSE){ AudioSource.PlayClipAtPoint(touchSE, Vector3.zero); }
			benny.GetComponent<Animator>().SetBool("Action",true);
			benny.GetComponent<Animator>().SetFloat("ActionType",37);
			yield return new WaitForSeconds(1.5f);
			// A second click on the same character within 1.5 s starts another coroutine, and the
			// first one clears Action before the second's wait ends.
			benny.GetComponent<Animator>().SetBool("Action",false);
		}else if(hitGameObject.name == "Isa"){
			handGuide.SetActive(false);
			if(touchSE){ AudioSource.PlayClipAtPoint(touchSE, Vector3.zero); }
			isa.GetComponent<Animator>().SetBool("Action",true);
			isa.GetComponent<Animator>().SetFloat("ActionType",20);
			yield return new WaitForSeconds(1.5f);
			isa.GetComponent<Animator>().SetBool("Action",false);
		}else if(hitGameObject.name == "npc_Tico"){
			handGuide.SetActive(false);
			if(touchSE){ AudioSource.PlayClipAtPoint(touchSE, Vector3.zero); }
			tico.GetComponent<Animator>().SetBool("Action",true);
			tico.GetComponent<Animator>().SetFloat("ActionType",32);
			yield return new WaitForSeconds(1.5f);
			tico.GetComponent<Animator>().SetBool("Action",false);			
		}
	}
	
}
