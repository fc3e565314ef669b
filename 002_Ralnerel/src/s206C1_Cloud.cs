/*
 * A cloud that fades in after Create, stays hittable for lifeTime seconds while its collider is
 * on, then fades out and destroys itself. Create picks a big or small size, small one time in
 * three. Trigger events record whether the cloud overlaps an object tagged CollisionBox, and
 * MouseUp flies it there and sends AttachCloud to that object. StartAnimation swaps the cloud for
 * its animation object and destroys it 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class s206C1_Cloud : MonoBehaviour
{
	/// <summary>
	/// Size codes returned by GetState.
	/// </summary>
	public static int BIG = 0;
	public static int SMALL = 1;
	
	public Camera cam;
	public GameObject target;
	public GameObject animation;
	
	public float lifeTime = 2f;
	public float alphaSpeed = 1f;
	
	public float maxScale;
	public float minScale;
	
	bool bCreate = false;
	bool bEnd = false;
	
	bool bMousePress = false;
	
	public float limitTime = 0;
	
	public int state;
	
	void Start ()
	{
		limitTime = lifeTime;
	}

	void FixedUpdate() {

		if(bCreate) {
			// Alpha rises by alphaSpeed per second. With alphaSpeed 1 the fade-in takes one
			// second, after which alpha is held at 1.
			if( target.renderer.material.color.a < 1f ) {
				target.renderer.material.color = new Color( target.renderer.material.color.r, 
				                                            target.renderer.material.color.g, 
				                                            target.renderer.material.color.b, 
				                                            target.renderer.material.color.a + (Time.deltaTime * alphaSpeed));
			
			} else {
				// 페이드 인이 끝나면
				target.renderer.material.color = new Color( target.renderer.material.color.r, 
				                                            target.renderer.material.color.g, 
				                                            target.renderer.material.color.b, 
				                                            1f);
			}
		}
		
		if (bEnd) {
			// The fade-out runs once the lifetime expires. When alpha reaches 0 or below, the
			// object is destroyed.
			if( target.renderer.material.color.a > 0f ) {
				target.renderer.material.color = new Color( target.renderer.material.color.r, 
				                                            target.renderer.material.color.g, 
				                                            target.renderer.material.color.b, 
				                                            target.renderer.material.color.a - (Time.deltaTime * alphaSpeed));
				
			} else {
				Destroy();
			}
		}
		
		
		// 생성 이후에 일정 시간이 지나면 페이드 아웃
		if( collider.enabled ) {
			// The lifetime counts down only while the collider is enabled. Attaching and
			// StartAnimation both disable the collider, so a cloud in either state never fades out
			// this way.
			limitTime -= Time.deltaTime;
			
			if(limitTime < 0) {

				bCreate = false;
				bEnd = true;

				// Disabling the collider stops the countdown and makes the cloud unhittable.
				collider.enabled = false;
			}
		}
	}
	
	bool CheckPressItem()
	{
		RaycastHit hit;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		// Returns true only when a ray of up to 20 units hits this cloud and time is not paused.
		if(Physics.Raycast(ray , out hit, 20) ) {
			
			// 대화중이면 적용 안함
			if(Time.timeScale == 0) 
				return false;
			
			if(gameObject == hit.transform.gameObject) {
				return true;
			}
		}
		
		return false;
	}
	
	void Create()
	{
		bCreate = true;
		target.SetActive(true);

		collider.enabled = true;

		target.renderer.material.color = new Color( target.renderer.material.color.r, 
		                                            target.renderer.material.color.g, 
		                                            target.renderer.material.color.b, 
		                                            0);
		
		// The integer Random.Range excludes its upper bound, so index is 0, 1 or 2, and only 0
		// makes a small cloud.
		int index = Random.Range(0, 3);
		if(index == 0) {
			target.transform.localScale = new Vector3(minScale, minScale, minScale);
			state = SMALL;
		} else {
			target.transform.localScale = new Vector3(maxScale, maxScale, maxScale);
			state = BIG;
		}
	}
	
	
	
	/// <summary>
	/// This method takes no argument, so the one-argument call inside it resolves to
	/// Object.Destroy.
	/// </summary>
	void Destroy()
	{
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Set while the cloud overlaps a CollisionBox. triggerObj keeps the last box entered and is
	/// not cleared on exit.
	/// </summary>
	bool bTriggerEnter = false;
	GameObject triggerObj;
	
	void OnTriggerEnter(Collider other) {

		if (other.gameObject.tag == "CollisionBox") {
			bTriggerEnter = true;
			triggerObj = other.gameObject;
		}

	}
	
	void OnTriggerExit(Collider other) {

		if (other.gameObject.tag == "CollisionBox") {
			bTriggerEnter = false;
		}


	}
	
	public int GetState()
	{
		return state;
	}
	
	void StartAnimation()
	{
		bEnd = false;
		bCreate = false;
		collider.enabled = false;
		target.SetActive(false);
		
		animation.SetActive(true);
		
		StartCoroutine("TimeCheck");
	}
	
	IEnumerator TimeCheck()
	{
		yield return new WaitForSeconds(1.5f);
		Destroy();
	}
	
	// 마우스 업일 때 HintBox와 충돌할 경우 Attach 했는지 판별 해서 Attach 한 경우 날아간다.
	void MouseUp()
	{
		if ( bTriggerEnter ) {
			collider.enabled = false;
			// iTween moves the cloud to the box's position.
			iTween.MoveTo(gameObject, iTween.Hash("position", triggerObj.transform));
			triggerObj.gameObject.SendMessage("AttachCloud", gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
