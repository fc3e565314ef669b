/*
 * A drop zone that turns an attached cloud into rain. AttachCloud keeps the first cloud as a
 * child, uses its core as the target and enables tapping; later clouds are destroyed and restore
 * the core's size instead. While the target's first child is active, the vegetable is told to
 * start its shower, and otherwise to stop. Each tap on this object shows that child for one
 * second. Meanwhile the core shrinks until it is below minScale, then fades out, and the attached
 * cloud is destroyed.
 */
using UnityEngine;
using System.Collections;

public class s206C1_RainMaker : MonoBehaviour
{
	public Camera cam;
	public float growthRate = 1.5f;
	public float minScale = 0.7f;
	public float scaleChangeSpeed = 3f;
	public float alphaChangeSpeed = 10f;
	
	public GameObject guideCloud;
	public Color selectColor;
	public Color normalColor;
	
	public GameObject vegetable;
	
	Vector3 originScale;
	
	public Color activateCloudColor;
	
	Ray ray;
	RaycastHit hit;
	
	GameObject target;

	bool bCheckStart = false;

	bool bTouchActive = false;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		if (target != null) {
			// Sends StartShower or StopShower every frame while a target exists, so the vegetable
			// follows the rain child's visibility.
			if (target.transform.GetChild(0).gameObject.activeSelf) {
				vegetable.SendMessage("StartShower", SendMessageOptions.DontRequireReceiver);
			} else {
				vegetable.SendMessage("StopShower", SendMessageOptions.DontRequireReceiver);
			}
		}

		// 구름이 붙은 후 구름이 줄어들고 사라지면 구름 오브젝트도 삭제
		if (!bCheckStart) return;

		// The core shrinks by scaleChangeSpeed per second. With speed 3 and a starting scale of 2,
		// it drops below 0.7 after about 0.43 seconds.
		if (target.transform.localScale.x > 0) {
			// 일정 스케일이 되면 알파 아웃
			if (target.transform.localScale.x < minScale) {

				// Tapping stops as soon as the fade begins.
				bTouchActive = false;
				Color color = target.renderer.material.color;
				color.a -= Time.deltaTime * alphaChangeSpeed;	// 여기서는 알파변경 속도도 더 높임
				target.renderer.material.color = color;

				// 알파가 0이되면 구름을 삭제
				if (target.renderer.material.color.a < 0) {
					bCheckStart = false;

					vegetable.SendMessage("StopShower", SendMessageOptions.DontRequireReceiver);

					// Destroys child 0, which is the attached cloud when it is the only child, so
					// GetChildCount returns 0 again and the next cloud attaches afresh.
					Destroy(gameObject.transform.GetChild(0).gameObject);

					
				}	
			} else {
				float scale = target.transform.localScale.x;

				// 붙은 구름의 스케일을 줄임
				scale -= Time.deltaTime * scaleChangeSpeed;
				target.transform.localScale = new Vector3(scale, scale, scale);
			}
		}

		// 구름이 붙어 있을 때만 아래의 기능 사용
		if (!bTouchActive) return;
		
		// 모바일에서의 터치
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
		{
			if(Input.touchCount > 0)
			{
				if(Input.touches[0].phase == TouchPhase.Began)
				{
					ray = cam.ScreenPointToRay ( Input.touches[0].position );
					if (Physics.Raycast(ray,out hit,100f) )
					{
						
						if(Time.timeScale == 0)
							return;
						
						CheckProcess(hit);
					}
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				ray = cam.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast(ray,out hit,1000f))
				{
					
					if(Time.timeScale == 0)
						return;
					
					
					CheckProcess(hit);
				}
			}
		}
	}
	
	void CheckProcess (RaycastHit hit)
	{
		if (hit.transform.gameObject == gameObject) {
			// Restarting the coroutine keeps the rain on until one second after the last tap.
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
	
	IEnumerator TimeCheck()
	{
		target.transform.GetChild(0).gameObject.SetActive (true);
		yield return new WaitForSeconds(1);
		// The target can be destroyed during the wait, so it is checked before use.
		if(target != null) {
			target.transform.GetChild(0).gameObject.SetActive (false);
		}
	}

	// 구름을 attach했을 때
	void AttachCloud(GameObject cloud)
	{
		// Returns the guide to its normal colour.
		TriggerExit ();

		if (GetChildCount() == 0) {
			target = cloud.GetComponent<s206C1_Cloud02>().cloudCore;
			cloud.GetComponent<s206C1_Cloud02>().effectGuideHand.SetActive(true);
			originScale = target.transform.localScale;
			target.renderer.material.color = activateCloudColor;

			cloud.transform.parent = gameObject.transform;
		} else {
			Destroy(cloud);
			// A second cloud refills the existing target instead of adding another. The scale goes
			// back to the value saved at the first attach, and the colour resets alpha for a new
			// fade.
			target.transform.localScale = originScale;
			target.renderer.material.color = activateCloudColor;

		}
		bTouchActive = true;
		

		// Starts the shrink and fade cycle in Update.
		bCheckStart = true;
		gameObject.collider.enabled = true;
	}


	
	int GetChildCount()
	{
		return gameObject.transform.childCount;
	}
	
	void TriggerEnter() {
		guideCloud.renderer.material.color = selectColor;
	}
	
	void TriggerExit() {
		guideCloud.renderer.material.color = normalColor;
	}
}
