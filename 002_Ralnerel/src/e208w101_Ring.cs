/*
 * Launches one cloned ring at a post and decides from its collisions whether the throw lands. The
 * manager sends the clone SetSuccessPower or SetFailPower, then Fly with a post index. Fly pushes
 * the rigidbody toward a randomly offset point on that post's target. OnCollisionEnter then
 * settles the ring once, through FailStep or SuccessStep. SuccessStep freezes the ring, tweens it
 * onto the post at a height set by the rings already there, updates the shared counts in info and
 * reports to the controller.
 */
using UnityEngine;

public class e208w101_Ring : MonoBehaviour {

	public Transform	[]	targetPosition;
	public GameObject	[]	boxCollider;

	public float		    power;

	public GameObject	ringManager;
	public GameObject	controller;

	public Vector3		originRotation;

	public e208w101_RingGameInfo	info;

	private bool	bPlayOnce;
	private bool	bFallDownComplete;
	private bool	bSuccess;

	private int		selectIndex;    

	private int successRingPostCount;
	
	private float   throwPower;

	// Use this for initialization
	void Start () {
	
		iTween.Stop(gameObject);
	}

	void OnCollisionEnter(Collision col)
	{        
		// Once the ring has failed or landed, all later contacts are ignored.
		if (bFallDownComplete)  return;

		// Velocity is zeroed only on the first contact with a CollisionBox-tagged object.
		if(!bPlayOnce && col.gameObject.tag == "CollisionBox")
		{
			bPlayOnce = true;

			rigidbody.velocity = Vector3.zero;
		}
		// A Respawn contact means failure or success depending on bSuccess, which was set by the
		// power message sent before Fly.
		if( col.gameObject.name.Contains("box") || 
			col.gameObject.name.Contains("Floor") ||
			(col.gameObject.tag == "Respawn" && !bSuccess) )
		{            
			FailStep();
		}
		else if (col.gameObject.tag == "Finish" || (col.gameObject.tag == "Respawn" && bSuccess))
		{		
			SuccessStep();			
		}
	}

	void FailStep()
	{        
		controller.SendMessage("SetFail", SendMessageOptions.DontRequireReceiver);

		GetComponent<BoxCollider>().enabled = true;
		GetComponent<MeshCollider>().enabled = false;		

		bFallDownComplete = true;
	}	

	void SuccessStep()
	{
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;

		GetComponent<BoxCollider>().enabled = true;
		GetComponent<MeshCollider>().enabled = false;

        iTween.RotateTo(gameObject, iTween.Hash("rotation", originRotation, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "OnComplete", "oncompletetarget", gameObject));

		// The stack height uses the count before the increment below: with 2 rings already on the
		// post, y = 0.41 + 0.035 * 2 = 0.48.
		iTween.MoveTo(gameObject, iTween.Hash("y", 0.41f + 0.035f * info.ringPostSuccessCount[selectIndex], "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));

		bFallDownComplete = true;

        info.ringPostSuccessCount[selectIndex]++;

		// Only the first ring on a post raises GetSuccessCount, so the game end is checked only
		// then; reaching ringMaxCount instead activates that post's box collider object.
		if(info.ringPostSuccessCount[selectIndex] == 1)
		{		
			// 모두 성공했는지 체크
			if(info.GetSuccessCount() >= info.ringPostSuccessCount.Length)
			{
				controller.SendMessage("SetGameEnd", SendMessageOptions.DontRequireReceiver);
			}		
		}
		else if(info.ringPostSuccessCount[selectIndex] == info.ringMaxCount)
		{
			boxCollider[selectIndex].SetActive(true);
		}
        
		controller.SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);
	}    

	void Fly(int index)
	{
        selectIndex = index;

		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;

		// The mesh collider is used only while the post has room; a full post keeps the box
		// collider.
		if(info.ringPostSuccessCount[selectIndex] < info.ringMaxCount)
		{
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<MeshCollider>().enabled = true;
		}

		// The force grows with the distance to the target, and throwPower must already be set by a
		// power message.
		rigidbody.AddForce((GetRandomPosition() - transform.position) * throwPower);
	}	

	Vector3 GetRandomPosition()
	{
		// The integer Random.Range excludes 3: 0 shifts right by half the target's bounds width, 1
		// shifts left, and 2 keeps the centre.
		int rand = Random.Range(0, 3);
		Vector3 temp;
		
		temp = targetPosition[selectIndex].transform.position;

		if(rand == 0)
		{
			temp.x = temp.x + targetPosition[selectIndex].renderer.bounds.size.x / 2.0f;
		}
		else if(rand == 1)
		{
			temp.x = temp.x - targetPosition[selectIndex].renderer.bounds.size.x / 2.0f;
		}		
		
		return temp;
	}

	void SetSuccessPower()
	{		
		throwPower = power;

		bSuccess = true;
	}

	void SetFailPower()
	{
		// Fail power lies between power/1.5 and power/1.3; for power 10 that is about 6.67 to
		// 7.69, short of the full power.
		throwPower = Random.Range(power / 1.5f, power / 1.3f);

		bSuccess = false;
	}
	
}
