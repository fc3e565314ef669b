/*
 * A star that can be tapped during a timed window. StartTimer arms it with an index and a
 * lifetime. A tap counts as success only once the star has risen to posActiveTouch and the ray
 * hits this same object tagged TargetPoint; a tap while the star is still below that height
 * reports failure. A successful tap and the timeout both end in DestroyStarDust, which reports the
 * index to the controller and destroys the star.
 */
using UnityEngine;
using System.Collections;

public class EffectStarTimer_231_c2 : MonoBehaviour {

	public Camera GameCamera;
	public GameController_231_c2_2 GameController;

	public GameObject effTouchDust;

	private bool isStart = false;
	private int starIndex = 0;
	private RaycastHit hit;

	private float endTime = 0f;
	public float posActiveTouch = 10.32f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isStart == true && Input.GetMouseButtonDown(0)){
			if(transform.position.y >= posActiveTouch){
				Ray ray = GameCamera.ScreenPointToRay (Input.mousePosition);
				if(Physics.Raycast(ray, out hit) && hit.transform.gameObject.CompareTag("TargetPoint") && hit.transform.gameObject == this.gameObject){
					GameController.IsSuccess(true);
					(Instantiate(effTouchDust, transform.position, Quaternion.identity) as GameObject).SetActive (true);
					// The collider is turned off so the FixedUpdate timeout, which checks it,
					// cannot start a second DestroyStarDust.
					GetComponent<BoxCollider>().enabled = false;
					StartCoroutine(DestroyStarDust(0.1f));
				}
			}else{
				GameController.IsSuccess(false);
			}
		}
	}

	void FixedUpdate(){
		if(isStart == true){
			endTime -= Time.deltaTime;
			if(endTime <= 0 && GetComponent<BoxCollider>().enabled){
				GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(DestroyStarDust(0.01f));
			}
		}
	}

	public void StartTimer(int index, float time){
		isStart = true;
		starIndex = index;
		endTime = time;
	}

	private IEnumerator DestroyStarDust(float delay){
		yield return new WaitForSeconds(delay);
		isStart = false;
		endTime = 0f;
		GameController.EndStarDust (starIndex);
		Destroy(this.gameObject);
	}
}
