/*
 * Handles pressing, dragging and dropping animals for the later stages, which configure it by
 * SendMessage (EnableGameClick, SetsuccessTotalCount, EndFalse) and by assigning its item and
 * guide fields. A click on a "Player" object enlarges it, sends it Catch and untags it. While the
 * button is held, AnimalCon_118_c1 objects move on a horizontal plane and FlyingCon_118_c1 objects
 * follow the cursor at their screen depth. On release the drop is judged, the animal receives
 * MoveSuccess or MoveFail, and curSuccessCount is compared with successTotalCount to decide when
 * endActionItem appears.
 */
using UnityEngine;

public class DragCon_118_c1 : MonoBehaviour {

	public bool enableClick = false;
	public Camera cam;
	
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;
	public GameObject waitActionItem_2;

	public GameObject endActionItem;
	
	public int successTotalCount = 5;
	public int curSuccessCount;

	private Ray ray;
	private RaycastHit hit;
	public Plane objPlane;
	
	private GameObject target;
	public GameObject targetHome;
	
	private float distance;
	private bool bDragStart = false;
	
	public float waitTouchMax;
	public float waitTime;
	public bool b_time;
	
	private string tagName;
	
	public GameObject guide;

	public GameObject endEff;
	public GameObject stamp;
	public GameObject starTail;
	public bool isEnd;

	public GameObject plane_Bee;
	public GameObject plane_Bird;
	
	public GameObject	sound_position;
	public bool isIn;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	private void SetsuccessTotalCount(int total)
	{
		successTotalCount = total;
	}

	/// <summary>
	/// Touch and the idle timer are switched together, and the countdown restarts from
	/// waitTouchMax.
	/// </summary>
	private void EnableGameClick(bool able)
	{
		enableClick = able;
		b_time = able;
		waitTime = waitTouchMax;
	}
	
	private void EndFalse()
	{
		isEnd = false;
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{

        if(Input.GetMouseButtonDown(0) && enableClick)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit, 100))
			{

				if(Time.timeScale == 0f)
				{
					return;
				}

				
				if(hit.transform.gameObject.tag == "Player")
				{
					target = hit.transform.gameObject;
					
					bDragStart = true;
					
					// Stopping the idle timer here keeps waitActionItem from appearing during a
					// drag.
					b_time = false;
					waitTime = waitTouchMax;									
					
					InvisibleGuide();
					
					SetScaleUp(target);
					CatchTarget(target);
					
					if(target.GetComponent<FlyingCon_118_c1>() != null)
					{
						// With its collider off, the held flying animal is not hit by the raycast
						// that looks for a home under the cursor.
						target.collider.enabled = false;
					}
					
					// The tag is saved and then removed so the held object is no longer a "Player"
					// hit; a failed drop restores the saved tag.
					tagName = target.tag;
					target.tag = "Untagged";
				}
			}
		}
		
		
		if(bDragStart == true)
		{
			// For a mole, success on release depends on the mole's own trigger flag rather than on
			// a raycast.
			if(target.GetComponent<AnimalCon_118_c1>() != null)
			{
				if(Input.GetMouseButtonUp(0))
				{
					bDragStart = false;
					SetScaleOrigin(target);
				
					if(target.GetComponent<AnimalCon_118_c1>().bTriggerEnter == true)
					{
						curSuccessCount++;
						Debug.Log("curSuccessCount : " + curSuccessCount);
						
						successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
						target.SendMessage("MoveSuccess",SendMessageOptions.DontRequireReceiver);
						
						// With successTotalCount at 5, the fifth success shows endActionItem and
						// resets the count to 0, while the third success (5 - 3 == 2) shows
						// waitActionItem_2.
						if(curSuccessCount >= successTotalCount)
						{
							Debug.Log("endGame : " + curSuccessCount);
							endActionItem.SetActive(true);
							
							curSuccessCount = 0;
							
							isEnd = true;
						}
						else
						{
							if(successTotalCount - curSuccessCount == 2)
							{
								waitActionItem_2.SetActive(true);
							}
						}
					}
					else
					{
						failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
						target.SendMessage("MoveFail",SendMessageOptions.DontRequireReceiver);
						
						target.tag = tagName;
						target.collider.enabled = true;
					}
					
					targetHome = null;
					
					EnableGameClick(true);
					
				}
				else
				{
					// The plane is horizontal and passes through the mole's current position, so
					// the mole keeps its height; z is then clamped to at most -16.
					objPlane = new Plane(Vector3.up, target.transform.position);
					ray = cam.ScreenPointToRay(Input.mousePosition);
					objPlane.Raycast(ray, out distance);
					Vector3 vHit = ray.GetPoint(distance);
					vHit.z = Mathf.Min(-16f , vHit.z);
					Debug.DrawLine(ray.origin, vHit, Color.red);
				
					target.SendMessage("SetPosition",vHit,SendMessageOptions.DontRequireReceiver);
				}
			}
			else if(target.GetComponent<FlyingCon_118_c1>() != null)
			{
				if(Input.GetMouseButtonUp(0))
				{
					bDragStart = false;
					SetScaleOrigin(target);
				
					// For a flying animal, success depends on targetHome, which the drag branch
					// below sets only while the matching home is under the cursor.
					if(targetHome != null)
					{
						curSuccessCount++;
						Debug.Log("curSuccessCount : " + curSuccessCount);
						
						successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
						target.SendMessage("MoveSuccess",targetHome);
						
						if(curSuccessCount >= successTotalCount)
						{
							Debug.Log("endGame : " + curSuccessCount);
							endActionItem.SetActive(true);
							
							curSuccessCount = 0;
						}
						else
						{
							if(successTotalCount - curSuccessCount == 2)
							{
								waitActionItem_2.SetActive(true);
							}
						}
					}
					else
					{
						failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
						target.SendMessage("MoveFail",SendMessageOptions.DontRequireReceiver);
						target.tag = tagName;
						target.collider.enabled = true;
						
					}
					
					target = null;
					
					
					EnableGameClick(true);
					
				}
				else
				{
					// 좌표이동형태로
					Vector3 relativeFrontPos = cam.WorldToScreenPoint(target.transform.position);
					Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, relativeFrontPos.z);
					Vector3 moveTargetPos = cam.ScreenToWorldPoint(screenPos);
					target.transform.position = moveTargetPos;
				
					ray = cam.ScreenPointToRay(Input.mousePosition);
				
					if(Physics.Raycast(ray, out hit, 100))
					{
						Debug.DrawRay(ray.origin, ray.direction * 100, Color.green);
						
						// A bee home is any MiniGameItem under the cursor, but targetHome is set
						// only for npc_bee. Any animal hovering there still stops the bee marker,
						// and isIn limits the entry sound to once per entry.
						if(hit.transform.gameObject.tag == "MiniGameItem")
						{
							targetHome = null;
							
							if(isIn == false)
							{
								isIn = true;
								sound_position.SendMessage("ActionStart");
							}

							plane_Bee.SendMessage("StopEffect");
							
							if(target.name == "npc_bee")
							{
								targetHome = hit.transform.gameObject;
							}
						}
						else if(hit.transform.gameObject.tag == "IncludeActor")
						{
							// Birds follow the same rule: an IncludeActor home is accepted only
							// for npc_bluelittlebird.
							targetHome = null;

							if(isIn == false)
							{
								isIn = true;
								sound_position.SendMessage("ActionStart");
							}
							
							plane_Bird.SendMessage("StopEffect");
							if(target.name == "npc_bluelittlebird")
							{
								targetHome = hit.transform.gameObject;
							}
						}
						else
						{
							// Anything else under the cursor clears the home and restarts both
							// markers, and it resets isIn so the next entry plays its sound again.
							isIn = false;
							
							targetHome = null;
							plane_Bee.SendMessage("StartEffect");
							plane_Bird.SendMessage("StartEffect");
						}
					}
					else
					{
						if(bDragStart == false)
						{
							targetHome = null;
							plane_Bee.SendMessage("StartEffect");
							plane_Bird.SendMessage("StartEffect");
							
							isIn = false;
							
						}
						
						
						// When nothing is under the cursor, a home found earlier is dropped and
						// both markers restart.
						if(targetHome != null)
						{
							plane_Bee.SendMessage("StartEffect");
							plane_Bird.SendMessage("StartEffect");
							targetHome = null;
							
							isIn = false;
						}

					}
				}
			}
			else
			{
				//게임오브젝트가 자꾸 사라짐
				SetScaleOrigin(target);
				
				Debug.Log(target.transform.parent.name + " == null!!!!!!!!!!!");
				// The drag is abandoned. Returning skips this frame's idle check, which resumes
				// next frame because b_time is set.
				bDragStart = false;
				
				b_time = true;
				
				return;
			}
		}
		
		if(b_time == true)
		{
			WaitTimeCheck();
		}
	}
	
	
	private void ShowGuide()
	{
		Debug.Log("ShowGuide");
		guide.SetActive(true);
	}
	
	private void InvisibleGuide()
	{
		guide.SetActive(false);
	}
	
	private void CatchTarget(GameObject target)
	{
		target.SendMessage("Catch",SendMessageOptions.DontRequireReceiver);
	}
	

	
	private void WaitTimeCheck()
	{

		waitTime -= Time.deltaTime;
		if(waitTime < 0)
		{
			waitTime = waitTouchMax;
			waitActionItem.SetActive(true);
		}
	}

	
	
	private void SetScaleUp(GameObject gameTarget)
	{
		ITweenScaleTo(gameTarget, 1.5f, 0f, 0f);
	}
	
	private void SetScaleOrigin(GameObject gameTarget)
	{
		ITweenScaleTo(gameTarget, 1.0f, 0f, 0f);
	}
	
	
	/// <summary>
	/// The scale is applied immediately, and iTween.ScaleTo is then given that same scale with the
	/// supplied time and delay; SetScaleUp passes 1.5 and SetScaleOrigin passes 1.0, both with zero
	/// time and delay.
	/// </summary>
	public void ITweenScaleTo(GameObject v_obj, float v_scale, float v_time, float v_delay)
	{
		v_obj.transform.localScale = new Vector3(v_scale, v_scale, v_scale);
		iTween.ScaleTo(v_obj, iTween.Hash("scale",v_obj.transform.localScale,"time",v_time,"delay",v_delay));
	}
}
