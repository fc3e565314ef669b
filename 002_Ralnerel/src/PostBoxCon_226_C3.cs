/*
 * Drives one post box through its collisions. A hit from the stick slides the box toward the cart.
 * Landing on the object held in the controller's CartStackTop stacks the box. Reaching the bottom,
 * or touching the pass-away collider, fails it. Stacking and failing are reported to
 * postBoxGetGameCon by SendMessage. CartStackTop is the shared state: each new box reads it, and a
 * stacked box overwrites it with itself. isStacked lets each box count only once, after which
 * OnCollisionStay pushes a stacked box sideways off a stack it overhangs. The controller sets
 * IsTutorial right after cloning the box.
 */
using UnityEngine;

public class PostBoxCon_226_C3 : MonoBehaviour {

	public GameObject cart;
	public GameObject conveyorBelt;
	public GameObject bottom;
	public GameObject postBoxGetGameCon;
	public GameObject stick;
	public GameObject passAwayCheckCollider;
	
	private bool isTutorial;
	/// <summary>
	/// Set by the first landing, bottom hit or pass-away hit. While it is false, the stacking and
	/// package branches can still fire. While it is true, OnCollisionStay applies the sideways
	/// pushes.
	/// </summary>
	private bool isStacked;
	private GameObject collisionObj;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
 
	}
	
	void OnCollisionEnter (Collision col)
    {
	    // Read on every hit, because each stacked box replaces the top. In the tutorial the
	    // controller sets it to the cart itself.
	    GameObject topPackage = postBoxGetGameCon.GetComponent<PostBoxGetGameCon_226_C3>().CartStackTop;
	        
	    collisionObj = col.gameObject;
		if(collisionObj == topPackage && !isStacked)
        {
		    // The box's x must lie within the top package's collider width. For example, a top
		    // centred at 1.0 with width 0.6 accepts x from 0.7 to 1.3. Outside that range the box
		    // is still marked stacked, but it never reports success and is later pushed off.
		    if( topPackage.collider.bounds.center.x - topPackage.collider.bounds.size.x / 2  <= gameObject.transform.position.x &&
                gameObject.transform.position.x <= topPackage.collider.bounds.center.x + topPackage.collider.bounds.size.x / 2 )
            {
                // Kinematic keeps physics from moving the box while the tween places it.
                this.gameObject.rigidbody.isKinematic = true;
                
                if (isTutorial)
                {
                    // In the tutorial the box moves to 0.05 right of the cart's x and onto its z
                    // in 0.1 s before reporting success.
                    iTween.MoveTo(this.gameObject, iTween.Hash("x", cart.transform.position.x + 0.05f, "z", cart.transform.position.z,"time", 0.1f, 
                                                               "easetype", iTween.EaseType.easeInSine, "oncomplete", "SendSuccessMessage", "oncompletetarget", this.gameObject));
                }
                else
                {
                    // The target is the box's own transform, so the tween mainly delays
                    // SendSuccessMessage by 0.1 s.
                    iTween.MoveTo(this.gameObject, iTween.Hash("position", this.gameObject.transform,"time", 0.1f, 
                                                               "easetype", iTween.EaseType.easeInSine, "oncomplete", "SendSuccessMessage", "oncompletetarget", this.gameObject));
                }
                
                // The new box becomes the surface that the next box must land on.
                postBoxGetGameCon.GetComponent<PostBoxGetGameCon_226_C3>().CartStackTop = gameObject;
		    }
            isStacked = true;
		}
		else if(collisionObj != topPackage && collisionObj.name == "Package_Normal(Clone)" && !isStacked)
        {
            isStacked = true;
		}
		else if(collisionObj == bottom)
        {
			// Collider and gravity are turned off so the box follows the scripted arc instead of
			// physics.
			collider.enabled = false;
			rigidbody.useGravity = false;
			Vector3[] splinePos = new Vector3[5];
            // The end point lies 10 units along the sign of the x velocity. With zero x velocity
            // it equals the current position, and the path collapses to that point.
            Vector3 deadPos = gameObject.transform.position + new Vector3(rigidbody.velocity.normalized.x, 0, 0) * 10;
			// The arc centre is the midpoint lowered 2 units. For example, moving right from x 0
			// gives deadPos x 10 and centre (5, -2). Slerping the two offsets at t = 0.2 to 1.0
			// gives five points that bow up over the centre and end at deadPos.
			Vector3 linearPos = Vector3.Lerp(gameObject.transform.position, deadPos, 0.5f) - 2 * Vector3.up;
			for(int i= 0; i<splinePos.Length; i++){
				splinePos[i] = Vector3.Slerp(gameObject.transform.position - linearPos, deadPos - linearPos, (i+1)*0.2f) + linearPos;
			}
			// Failure is reported before the fall plays; DestroyBox runs when the path ends.
			postBoxGetGameCon.SendMessage("FailProcess", SendMessageOptions.DontRequireReceiver);
			isStacked = true;
			iTween.MoveTo(gameObject, iTween.Hash("path", splinePos, "speed", 2f,
				"easetype", iTween.EaseType.linear, 
				"oncomplete", "DestroyBox", "oncompletetarget", gameObject));
		}
        else if (collisionObj == passAwayCheckCollider)
        {
            postBoxGetGameCon.SendMessage("FailProcess", SendMessageOptions.DontRequireReceiver);
            isStacked = true;
            DestroyBox();
        }
        else if (collisionObj == stick && !gameObject.GetComponent<iTween>())
        {
            // The collider is disabled and velocity zeroed so the 1.5-unit slide toward -z in 0.2
            // s is not disturbed. SetPostBoxPhysics restores both afterwards.
            GetComponent<Collider>().enabled = false;
            rigidbody.velocity = Vector3.zero;
            iTween.MoveBy(this.gameObject, iTween.Hash("z",-1.5f, "time",0.2f, "easetype","linear", "oncomplete", "SetPostBoxPhysics", "oncompletetarget", this.gameObject));
        }
	}

    void OnCollisionStay(Collision col)
    {
        // Outside the tutorial the belt carries the box with a steady rightward force and gravity
        // off. In the tutorial the controller tweens the box instead.
        if (col.gameObject == conveyorBelt && !isTutorial)
        {
            gameObject.rigidbody.useGravity = false;
            gameObject.rigidbody.AddForce(Vector3.right * 1f);
        }
        
        GameObject topPackage = postBoxGetGameCon.GetComponent<PostBoxGetGameCon_226_C3>().CartStackTop;
        
        if (isStacked)
        {
		    if (col.gameObject == topPackage)
		    {
		        // Touching the top while hanging past its left edge pushes left with force 5; past
		        // the right edge pushes right. Between the edges no force is applied.
		        if (topPackage.collider.bounds.center.x - topPackage.collider.bounds.size.x / 2 > gameObject.transform.position.x)
		        {
                    this.rigidbody.AddForce(Vector3.right * -5);
		        }
		        else if (topPackage.collider.bounds.center.x + topPackage.collider.bounds.size.x / 2 < gameObject.transform.position.x)
                {
		            this.rigidbody.AddForce(Vector3.right * 5);    
		        }  
            } 
            else if (col.gameObject == null)
		    {
		        if (topPackage.collider.bounds.center.x >= gameObject.transform.position.x)
		        {
                    this.rigidbody.AddForce(Vector3.right * -5);
		        }
                else if (topPackage.collider.bounds.center.x < gameObject.transform.position.x)
                {
                    this.rigidbody.AddForce(Vector3.right * 5);
		        }  
            }            
		    else
		    {
		        // Touching any other object pushes a stacked box away from the top's centre x with
		        // force 10. A box exactly at the centre counts as left.
		        if (topPackage.collider.bounds.center.x >= gameObject.transform.position.x)
		        {
                    this.rigidbody.AddForce(Vector3.right * -10);
		        }
		        else if (topPackage.collider.bounds.center.x < gameObject.transform.position.x)
                {
		            this.rigidbody.AddForce(Vector3.right * 10);    
		        }  
            }
        }
    }
    
    void OnCollisionExit(Collision col)
    {
        // Cleared when contact ends; OnCollisionEnter sets it again on the next hit.
        collisionObj = null;
    }

	void SendSuccessMessage(){
		postBoxGetGameCon.SendMessage("SuccessProcess", SendMessageOptions.DontRequireReceiver);
	    // Parenting to the cart makes the box move with it from then on.
	    gameObject.transform.parent = cart.gameObject.transform;

	}

    /// <summary>
    /// Called by the stick slide's oncomplete to hand the box back to physics.
    /// </summary>
    void SetPostBoxPhysics()
    {
        GetComponent<Collider>().enabled = true;
        gameObject.rigidbody.useGravity = true;
    }
    void DestroyBox(){
		Destroy(this.gameObject);
	}

	public bool IsTutorial {
		set {
			isTutorial = value;
		}
	}
}
