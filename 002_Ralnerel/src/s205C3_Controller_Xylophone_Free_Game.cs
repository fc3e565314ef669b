/*
 * Runs a free-play xylophone. While touch or the mouse button is held, a raycast runs each frame.
 * Sliding onto a "CollisionBox" key other than the last one spawns a random touch effect, marks
 * the key as played and increases count; the first key also plays successActionItem. The button
 * guide appears once, after buttonActiveTime seconds counted from the first key, or once count
 * passes buttonActiveCount. An idle timer replays waitActionItem, and a "Finish" hit ends the
 * game.
 */
using UnityEngine;

public class s205C3_Controller_Xylophone_Free_Game : MonoBehaviour 
{
	public GameObject successActionItem;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public GameObject buttonGuideActionItem;

	public Camera cam;
	public Camera ui_cam;

	public float waitDelayTime;
	public int buttonActiveCount = 5;
	public float buttonActiveTime =10f;

	public GameObject[] effect_touch;
	
	private Ray ray;
	private RaycastHit hit;
	
	private GameObject curKeyObj;

	private float limitTime;
	private float guideActiveTime;
	
	private GameObject effectClone;
	
	private bool bActionStart;
	private bool bButtonGuideActive;
	
	/// <summary>
	/// Starts at -1, so the first key makes it 0.
	/// </summary>
	private int count =-1;
	void Start()
	{
		Init();
	}

	void Update () 
	{
		if(bActionStart ==false) return;
			
		limitTime -= Time.deltaTime;
			
		if(limitTime < 0)
		{
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			limitTime = waitDelayTime;
		}
		
		// The guide timer runs only after the first key has been struck.
		if(count > -1)
		{
			
			guideActiveTime -= Time.deltaTime;
		}
		
		
		if(guideActiveTime < 0 && bButtonGuideActive == false)
		{
			bButtonGuideActive =true;
			buttonGuideActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
			
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if(Input.touchCount >0)
				{
					// Began and Moved let a slide play each key; any other phase clears curKeyObj,
					// so the same key can sound again.
					if(Input.touches[0].phase ==TouchPhase.Began || Input.touches[0].phase ==TouchPhase.Moved)
					{
						ray = cam.ScreenPointToRay(Input.touches[0].position);
						
						if (Physics.Raycast (ray, out hit, 100)) 
						{
							if (Time.timeScale == 0f) return;
						
							CheckProcess(hit);
						}	
					}
					else//orig
					{
						curKeyObj = null;
					}
				}
			}
			else
			{
			if(Input.GetMouseButton(0))
			{
				ray = cam.ScreenPointToRay(Input.mousePosition);
				//픽킹되지않을경우 무시
				if (Physics.Raycast (ray, out hit, 1000))
				{
					if (Time.timeScale == 0f) return;
				
					CheckProcess(hit);
				}	
			}
			
			else//orig
			{
				curKeyObj = null;
			}
		}
	}
	
	void CheckProcess(RaycastHit hit)
	{
		if(hit.transform.gameObject.tag =="CollisionBox")
		{
			//커리오브젝트가 같지않아야 변화
			if(curKeyObj != hit.transform.gameObject)
			{
				
				// The int overload of Random.Range excludes the length, so every entry of
				// effect_touch can be picked.
				int randomIndex = Random.Range(0,effect_touch.Length);
				
				Vector3 worldPos = ui_cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -ui_cam.transform.position.z));
				Vector3 targetPos = new Vector3(worldPos.x, worldPos.y , effect_touch[randomIndex].transform.position.z);
				effectClone = Instantiate ( effect_touch[randomIndex],targetPos,
				                           new Quaternion(0,0,0,0) ) as GameObject;
				
				effectClone.SetActive(true);
			
				hit.transform.gameObject.GetComponent<s205C3_Xylophone_Key_CheckItem>().SetSuccess(true);
				
				count++;
				
				//오브젝트가 움직이는것을 한번만 하도록
				if(count <1)
					successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
			
			
			// Any key contact resets the idle timer, even on the same key.
			limitTime = waitDelayTime;
			curKeyObj=  hit.transform.gameObject;
			
			// With buttonActiveCount 5, the guide shows on the seventh new strike, when count
			// reaches 6.
			if(count > buttonActiveCount && bButtonGuideActive == false)
			{
				bButtonGuideActive = true;
				buttonGuideActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
			
		}
		
		else if(hit.transform.gameObject.tag =="Finish")
		{
			bActionStart = false;
			
			// Turning off the Finish collider and clearing bActionStart make the end fire once.
			hit.collider.enabled = false;
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			
		}
	}
	
	/// <summary>
	/// Called from Start, this opens input, which Update needs before it runs.
	/// </summary>
	private void Init()
	{
		
		limitTime = waitDelayTime;
		guideActiveTime = buttonActiveTime;
		
		bActionStart = true;
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
}
