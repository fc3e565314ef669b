/*
 * Drives a cloud-clearing round. Create places a cloud clone at a random slot, moves the sunlight
 * object to the step for that slot, and starts fading the cloud in. Update raises the alpha each
 * frame and, at full opacity, enables the cloud's collider and starts its zoom pulse. Tapping the
 * cloud runs CheckProcess, which removes the cloud and moves the sunlight back. When that tween
 * ends, CompleteMoving tells the controller the round succeeded.
 */
using UnityEngine;
using System.Collections;

public class s203C3_creator_sunlight : MonoBehaviour {

	public GameObject prefab_cloud;
	public GameObject prefab_cloud_eff;
	public Transform[] transform_cloud;

	public Transform[] sunlight_step;
	public GameObject sunlight_success;
	
	public GameObject eff_success;

	// 레이 캐스트
	public Camera cam;
	
	// 컨트롤러
	public GameObject controller;


	// 클론 레이 캐스트
	private GameObject particleCloneSunlight;
	private GameObject particleCloneCloud;
	private GameObject particleCloneEff;
	private GameObject particleClonePang;

	public bool bAnimationStart;
	private bool bFadeIn;
	
	private Vector3 Originpos;
	
	void Start () {
		
	}

	private Ray ray;
	private RaycastHit hit;
	private int randomIndex;
	
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount>0)
				if(Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)
			{
				ray = cam.ScreenPointToRay(Input.touches[0].position);
				if(Physics.Raycast(ray,out hit,100))
				{
					if(Time.timeScale == 0) {
						return;	
					}
					
		            StartCoroutine(CheckProcess(hit));
				}
			}
		}
		else
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100))
			{
				if(Time.timeScale == 0) {
					return;	
				}
				
				StartCoroutine(CheckProcess(hit));
			}
		}
		
		// Alpha rises 0.02 per frame, so a cloud reaches full opacity after 50 frames; its
		// collider stays off until then, so it cannot be tapped while fading.
		if (bFadeIn) {
			Color cloudColor = particleCloneCloud.renderer.material.color;
			cloudColor.a += 0.02f;
			particleCloneCloud.renderer.material.color = cloudColor;
			
			if(particleCloneCloud.renderer.material.color.a >= 1) {
				cloudColor = particleCloneCloud.renderer.material.color;
				cloudColor.a = 1;
				particleCloneCloud.renderer.material.color = cloudColor;
				
				bFadeIn = false;
				particleCloneCloud.collider.enabled = true;
				
				particleCloneCloud.SendMessage("StartZoomInMood", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	
	public IEnumerator CheckProcess(RaycastHit hit) {		 
		   
		// Only the current cloud clone counts; after it is destroyed and cleared, no hit can
		// match.
		if (hit.transform.gameObject == particleCloneCloud) {
			particleCloneCloud.collider.enabled = false;
			iTween.MoveTo(sunlight_success, iTween.Hash("position", Originpos, "time", 1.0f, "oncomplete", "CompleteMoving", "oncompletetarget", this.gameObject));
						
			
			// 구름 분산 이펙트
			Quaternion q = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
			particleCloneEff = (GameObject)Instantiate(eff_success, eff_success.transform.position, q);
			particleCloneEff.SetActive(true);
			
			// The cloud is hidden at once but destroyed one second later, then the reference is
			// cleared.
			particleCloneCloud.SetActive(false);
			
			particleClonePang.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			
			Destroy(particleCloneCloud);
			particleCloneCloud = null;
		}
	}
	
	/// <summary>
	/// iTween calls this on this object when the return tween from CheckProcess ends.
	/// </summary>
	public void CompleteMoving() {
		bAnimationStart = false;
		controller.SendMessage("SetSuccess", true, SendMessageOptions.DontRequireReceiver);
	}
	
	public void Create() {
		bAnimationStart = true;
		
		Quaternion q = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
		
		// One random index selects both the cloud slot and the sunlight step, so sunlight_step
		// needs at least as many entries as transform_cloud; for example, index 2 uses
		// transform_cloud[2] and sunlight_step[2].
		randomIndex = UnityEngine.Random.Range(0, transform_cloud.Length);
		
		particleCloneCloud = (GameObject)Instantiate(prefab_cloud, transform_cloud[randomIndex].position, q);
		particleCloneCloud.SetActive(true);
		
		particleCloneCloud.transform.eulerAngles = new Vector3(270.0f, 180.0f, 0.0f);
		Color cloudColor = particleCloneCloud.renderer.material.color;
		cloudColor.a = 0;
		particleCloneCloud.renderer.material.color = cloudColor;
		
		particleCloneCloud.collider.enabled = false;
		
		particleClonePang = (GameObject)Instantiate(prefab_cloud_eff, transform_cloud[randomIndex].position, q);
		
		
		// The return point is captured before the move, so the sunlight goes back to wherever it
		// stood when Create ran.
		Originpos = sunlight_success.transform.position;
		iTween.MoveTo(sunlight_success, iTween.Hash("position", sunlight_step[randomIndex].position, "time", 1.0f));
		
		bFadeIn = true;
	}
	
	public void GameEnd() {
		if (particleCloneCloud != null)
			particleCloneCloud.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		// This return tween has no completion callback, so ending the game this way sends no
		// success message.
		iTween.MoveTo(sunlight_success, iTween.Hash("position", Originpos, "time", 1.0f));
		
	}
	
	void Main () {
	
	}
}
