/*
 * Runs the cannon turn. ActionStart swings rotateTarget to 90 degrees on x; the loaded bullet then
 * drops into place and, one second later, drag input is accepted. While the button is held, the
 * angle from the cannon origin to the pointer sets rotateTarget's x rotation, and release starts
 * the Shoot coroutine. Shoot plays the cannon action and waits two seconds. It then either sends
 * the bullet Shoot with the success effect, or destroys it with the fail effect and reports
 * FailStep. SetBullet and SetCorrect arrive before ActionStart, since loading and firing use what
 * they set.
 */
using UnityEngine;
using System.Collections;

public class ep205C1_Manager_shoot_cloud : MonoBehaviour 
{
	public Camera cam;
	public GameObject canon;
	public GameObject rotateTarget;	
	public GameObject checkItem;
	public GameObject[] bullets;
	public GameObject controller;
	
	public GameObject guideLine;
	public GameObject effectSuccess;
	public GameObject effectFail;
	
	public AudioSource soundPress;
	public AudioSource soundRelease;
	public AudioSource soundDrag;
	public AudioSource soundLoadBullet;
	public AudioSource soundSuccessShoot;
	public AudioSource soundFailShoot;
	
	public bool bBonobonoGuide = true;
	public bool bAngrybirdGuide = true;
	
	private bool bCheckStart = false;
	private bool bMouseSelect = false;
	
	private Ray ray;
	private RaycastHit hit;
	
	private float preRotation = 0;
	private float rotation = 0;
	
	private Vector2 preVector = Vector2.zero;
	private Vector2 curVector = Vector2.zero;

	private Vector3 originPosition;
	private Vector3 crossVector;
	private Vector3 mousePosition;
	private Vector3 prePosition;

	private GameObject cloneBullet;
	private GameObject cloneEffect;

	private int status = 0;
	private bool bCorrectBullet = false;
	
	
	private void Start () 
	{
		originPosition = rotateTarget.transform.position;
	}	
	
	private void Update () 
	{	
		if(bCheckStart == false)
			return;
		
		//마우스 테스트
		if(Input.GetMouseButtonDown(0))	
		{		
			if(!soundPress.isPlaying)
				soundPress.Play();
			
			bMouseSelect = true;
			
			// The depth passed is the negated camera z, so a camera at z -10 maps the pointer 10
			// units ahead, onto the z=0 plane when it looks along +z.
			mousePosition = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z));
			curVector = mousePosition - originPosition;		

			cam.SendMessage("ZoomOut", SendMessageOptions.DontRequireReceiver);			
			canon.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			
			if(bBonobonoGuide)
				guideLine.SetActive(true);
		}
		else if(bMouseSelect && Input.GetMouseButtonUp(0))
		{		
			soundDrag.Stop();
			
			if(!soundRelease.isPlaying)
				soundRelease.Play();
			
			// Input is switched off before shooting, so further clicks are ignored until the next
			// loading sequence finishes.
			bCheckStart = false;
			bMouseSelect = false;
			canon.transform.localScale = new Vector3(1,1,1);
			StartCoroutine("Shoot");
			
			if(bBonobonoGuide)
				guideLine.SetActive(false);
		}
		
		if(bMouseSelect)
		{
			if(!soundDrag.isPlaying)
				soundDrag.Play();
			
			prePosition = mousePosition;
			mousePosition = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -cam.transform.position.z));
			preVector = curVector;
			curVector = mousePosition - originPosition;
				
			preVector = preVector.normalized;
			curVector = curVector.normalized;
			
			//방향에 따른 각도값
			preRotation = rotation;
			// Atan of y/x gives radians between -90 and 90 degrees, and 57.29578 converts them to
			// degrees; a pointer at (1,1) from the origin gives 45. Pointers left of the origin
			// flip the sign of x and land in the same range. Straight up gives an infinite ratio
			// and 90.
			rotation = Mathf.Atan(curVector.y / curVector.x);			
			rotation = rotation * 57.29578f;		
			
			RotateAnimation(rotation);
		}		
	}
	
	/// <summary>
	/// Returns true only when a ray from the pointer hits checkItem within 1000 units and the game
	/// is not paused with timeScale 0.
	/// </summary>
	private bool CheckClickItem()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray, out hit, 1000.0f))
		{
			//정지버튼 예외 작업
			if(Time.timeScale == 0)
				return false;
			
			if(hit.transform.gameObject == checkItem)
				return true; 
		}
		
		return false;
	}
	
	private void ActionStart()
	{
		iTween.RotateTo(rotateTarget, iTween.Hash("x", 90, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack, 
			"oncomplete", "OnLoadingAction", "oncompletetarget", this.gameObject));	
	}	
			
	private IEnumerator OnLoadingAction()
	{
		soundLoadBullet.Play();
		cloneBullet.SendMessage("LoadBullet", SendMessageOptions.DontRequireReceiver);
		
		yield return new WaitForSeconds(1.0f);

		RotateCanonComplete();
	}

	private void RotateCanonComplete()
	{
		bCheckStart = true;		
	}
	
	private void RotateAnimation(float rotation)
	{		
		Vector3 movePos = rotateTarget.transform.eulerAngles;		
		movePos.x = rotation;
	
		// Angles outside 0..90 leave the cannon where it was. For example, 45 is applied, while
		// -30 is ignored and the last valid angle stays.
		if(movePos.x < 0 || movePos.x > 90)
			return;
		
		rotateTarget.transform.eulerAngles = movePos;
	}	
	
	private IEnumerator Shoot()
	{
		// Plays the cannon's action 0 through its ActorChar component; the outcome follows after
		// the two-second wait.
		canon.GetComponent<ActorChar>().Action(0, false);
		
		yield return new WaitForSeconds(2.0f);	
		
		//대포알 이벤트 발생

		if(bCorrectBullet)
		{
			soundSuccessShoot.Play();
			cloneEffect = null;
			cloneEffect = Instantiate(effectSuccess, effectSuccess.transform.position, new Quaternion(0,0,0,0)) as GameObject;
			cloneEffect.SetActive(true);	
			
			// Guide mode is set before Shoot, so the bullet's Update can drop trail dots from its
			// first frame in flight.
			cloneBullet.SendMessage("SetGuide", bAngrybirdGuide, SendMessageOptions.DontRequireReceiver);
			cloneBullet.SendMessage("Shoot", controller, SendMessageOptions.DontRequireReceiver);
			// The camera target is picked by the shared successIndex, so the camera's position
			// array needs an entry for each index reached.
			cam.SendMessage("Move", ep205C1_Controller_game.successIndex, SendMessageOptions.DontRequireReceiver);			
		}
		else
		{
			soundFailShoot.Play();
			
			cloneEffect = null;
			cloneEffect = Instantiate(effectFail, effectFail.transform.position, new Quaternion(0,0,0,0)) as GameObject;
			cloneEffect.SetActive(true);	
			
			// On a wrong choice the bullet never flies, and FailStep goes straight to the
			// controller.
			Destroy(cloneBullet);
			controller.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Spawns a copy of the chosen bullet prefab at that prefab's own position; index must lie
	/// within bullets, or the lookup throws.
	/// </summary>
	private void SetBullet(int index)
	{
		status = index;
		cloneBullet= Instantiate(bullets[index], bullets[index].transform.position, new Quaternion(0,0,0,0)) as GameObject;
		cloneBullet.SetActive(true);	
	}

	private void SetCorrect(bool bCorrect)
	{
		bCorrectBullet = bCorrect;
	}

}
