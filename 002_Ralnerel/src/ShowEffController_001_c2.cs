using UnityEngine;

/// <summary>
/// Spawns a copy of the current touch effect where each new touch hits a MiniGameItem. Touches are
/// ignored until ActionStart, ChangeEff1 or ChangeEff2 has run, and spawn nothing until ChangeEff1
/// or ChangeEff2 has set the effect.
/// </summary>
public class ShowEffController_001_c2 : MonoBehaviour
{
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject waitActionItem;

    public float waitDelayTime;
    private float limitTime;

    private bool bActionStart;

    public GameObject endEff;
	
	private GameObject target;
	private Vector3 hitPoint;
	
	private GameObject gameEff;
	
	public GameObject touchEff;
	public GameObject touchEff2;

	// Use this for initialization
	void Start ()
	{
		Init();	
	}

	void Init()
	{
        limitTime = waitDelayTime;

        if (startActionItem != null)
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void ActionStart()
	{
		bActionStart = true;
	}

	void ActionStop()
	{
		bActionStart = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if( !bActionStart )
            return; 

		// 단일 터치 입력이 있으면
		if( Input.touchCount > 0 )
		{
			// 마지막 검출된 터치를 기준으로 판단
			Touch touchItem = Input.GetTouch(Input.touchCount-1);
			// 손가락을 처음 댔을 때 한번만 판단한다.
			if( touchItem.phase == TouchPhase.Began )
			{
				// 터치된 손가락의 스크린 좌표로 ray를 생성
				ray = cam.ScreenPointToRay(touchItem.position);

				// 발사된 ray에 뭔가 터치된게 있으면
				if( Physics.Raycast(ray, out hit) )
				{
                    // While Time.timeScale is 0 the touch is dropped and no effect spawns.
                    if(Time.timeScale == 0)
                    {
                        return;
                    }

					if( hit.transform.gameObject.tag == "MiniGameItem" )
					{
						// hitPoint must be stored before ObjectTouch, because ShowCleanFx places
						// the copy there.
						target  	= hit.transform.gameObject;
						hitPoint 	= hit.point;	
						ObjectTouch(hit.transform.gameObject);
					}
				}
			}

		}
	}
	
	void ObjectTouch(GameObject obj)
	{
		ShowCleanFx();
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj, iTween.Hash ("position",v_pos , 
												"time",v_time,
								            	"delay",v_delay,
                                                "easeType", iTween.EaseType.linear) );
	}
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj, iTween.Hash ("position",v_pos , 
												"time",v_time,
								            	"delay",v_delay,
                                                "easeType", iTween.EaseType.easeOutSine,
												"oncomplete",v_fName,
								            	"oncompletetarget",v_fTarget) );
	}
	

	 void ShowCleanFx()
	{
		// gameEff is set only by ChangeEff1 or ChangeEff2, so a touch before that has nothing to
		// copy.
		if (gameEff == null)
			return;
		GameObject newObj = Instantiate(gameEff) as GameObject;
		// The copy takes the template's parent so it sits in the same hierarchy. It is activated
		// explicitly because the template may be inactive.
		newObj.transform.parent = gameEff.transform.parent;
		newObj.SetActive(true);
		newObj.transform.position = hitPoint;
	}
	
	/// <summary>
	/// Switches the effect template and turns input on in one step.
	/// </summary>
	void ChangeEff1()
	{
		ActionStart();
		gameEff = touchEff;
	}
	
	void ChangeEff2()
	{
		ActionStart();
		gameEff = touchEff2;
	}
	
	void ShowEndEff()
	{
		endEff.SetActive(true);
	}
}
