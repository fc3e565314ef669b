/*
 * A projectile that, once a controller sends it Shoot, flies along its own up axis with iTween and
 * reports the outcome back to that controller by message. Shoot stores the controller and clears
 * the previous trail. While guide mode is on, Update drops dot markers behind the bullet. Leaving
 * the boundary rectangle, or the tween ending while still in flight, sends FailStep and destroys
 * the bullet. Entering a trigger tagged CollisionBox sends SuccessStep and settles the bullet onto
 * the hit object. bShooting gates Update, the trigger and the completion callback.
 */
using UnityEngine;

public class ep205C1_Bullet : MonoBehaviour 
{
	
	public GameObject trailGuide;//인디케이터
	public GameObject dotGuide;//도트가이드
	public Transform spawnParent;
	public Transform bulletShootParent;
	public Transform bulletLoadParent;
	public Transform boundary;	
	public float speed;
	
	private GameObject cloneDotGuide;
	
	private bool bShooting = false;
	private Vector3 curPosition;
	private Vector3 prePosition;
	
	private GameObject controllerGame;
	private bool bGuide = false;

	private void Start () 
	{
		
	}

    private void Update () 
	{
		if(bShooting == false)
			return;
		
		curPosition = this.transform.position;

		// Dots are dropped only in flight and in guide mode, and a new dot needs more than 0.3
		// units of travel since the last one, so dots sit at least 0.3 units apart.
		if(bGuide && Vector3.Distance(curPosition, prePosition) > 0.3f)
		{
			prePosition = curPosition;
			
			Vector3 spawnPos = curPosition;
			// Dots are placed at z 0.1, whatever the bullet's depth.
			spawnPos.z = 0.1f;
			cloneDotGuide = Instantiate(dotGuide, spawnPos, new Quaternion(0,0,0,0)) as GameObject;
			cloneDotGuide.SetActive(true);	
			cloneDotGuide.transform.parent = spawnParent;
		}
	}	
	
	private void Shoot(GameObject controller)
	{
		bShooting = true;
		this.transform.parent = bulletShootParent;
		
		curPosition = this.transform.position;
		
		// Dots left under spawnParent by the previous shot are destroyed, so only this shot's
		// trail remains.
		foreach(Transform child in spawnParent)
			Destroy(child.gameObject);
		
		controllerGame = controller;		

		// The target lies one boundary-width ahead along the bullet's up direction. For example, a
		// boundary 10 units wide sends the bullet 10 units forward over 5 seconds.
		Vector3 movePos = this.transform.position + (this.transform.up * boundary.renderer.bounds.size.x);
		iTween.MoveTo(this.gameObject, iTween.Hash("islocal", false, "position", movePos, "time", 5.0f, "easetype", iTween.EaseType.easeOutSine, 
			"onupdate", "OnUpdateShoot", "onupdatetarget", this.gameObject, "oncomplete", "OnCompleteShoot", "oncompletetarget", this.gameObject));
	}

	private void OnUpdateShoot()
	{
		// The boundary renderer's axis-aligned box is tested in x and y only, and touching an edge
		// already counts as leaving.
		if(this.transform.position.x <= boundary.position.x - boundary.renderer.bounds.size.x/2.0f || 
		   this.transform.position.x >= boundary.position.x + boundary.renderer.bounds.size.x/2.0f ||
		   this.transform.position.y <= boundary.position.y - boundary.renderer.bounds.size.y/2.0f ||
		   this.transform.position.y >= boundary.position.y + boundary.renderer.bounds.size.y/2.0f)		
		{
			bShooting = false;
			controllerGame.SendMessage("FailStep",SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}
	}
	
	private void OnCompleteShoot()
	{
		//생각보다 총알이 날아가지 않는 문제 발생 - 해당 이벤트가 불림		
		if(bShooting == true)
		{
			// Because of the flag check, a bullet that already hit a CollisionBox reports no
			// failure when its tween ends.
			bShooting = false;
			controllerGame.SendMessage("FailStep",SendMessageOptions.DontRequireReceiver);
			Destroy(this.gameObject);
		}
	}
	
	private void OnTriggerEnter(Collider other) 
	{		
		if(bShooting == false)
			return;
		
		// Only triggers tagged CollisionBox count as a hit; the bullet passes through other
		// triggers and keeps flying.
		if(other.gameObject.tag == "CollisionBox")
		{
			bShooting = false;
			
			trailGuide.SetActive(false);	
			ArrangeBullet(other.transform.position);
			controllerGame.SendMessage("SuccessStep",SendMessageOptions.DontRequireReceiver);
		}	
	}
	
	/// <summary>
	/// Moves the bullet to the hit object's x and y at z 0.4, resets its z rotation and doubles the
	/// scale of its first child. That child must exist, or GetChild throws.
	/// </summary>
	private void ArrangeBullet(Vector3 pos)
	{		
		GameObject childSprite = this.transform.GetChild(0).gameObject;
		
		Vector3 movePos = pos;
		movePos.z = 0.4f;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", movePos));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 0));		
		iTween.ScaleTo(childSprite, iTween.Hash("scale", Vector3.one*2));
	}
	
	private void SetGuide(bool guideMode)
	{
		bGuide = guideMode;
	}
	
	private void LoadBullet()
	{	
		// Slides the bullet 1.1 units down over half a second; LoadBulletComplete then reparents
		// it under bulletLoadParent.
		iTween.MoveTo(this.gameObject, iTween.Hash("y", this.transform.position.y-1.1, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic,
			"oncomplete", "LoadBulletComplete", "oncompletetarget", this.gameObject));
	}

	private void LoadBulletComplete()
	{
		this.transform.parent = bulletLoadParent;
	}
}
