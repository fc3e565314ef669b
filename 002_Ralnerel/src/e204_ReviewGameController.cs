/*
 * Runs a four-item picking game. A tap is raycast through cam, and hitting one of the four
 * selectObj3D disables touch and flies that item to its vegetablePos. TimeCheck then shows the
 * item's effects and check icons and re-enables touch, or after the fourth find slides itemBack
 * out and shows complete. A tap that hits none of the items plays the fail sound and, if the cam2D
 * ray hits something, places a fail stamp there. ItemViewMovePos slides the item panel in and
 * turns touch on, and idle time brings a random wait dialog through WaitCheck.
 */
using UnityEngine;
using System.Collections;

public class e204_ReviewGameController : MonoBehaviour
{
	public GameObject[] selectObj3D;
	
	public GameObject[] uiSelectObj2D;
	
	public GameObject[] redCheckIcon;
	public GameObject[] redCheckIcon3D;
	
	public GameObject guideDialog;
    public GameObject[] successDialog;
    public GameObject[] waitDialog;
	
	public GameObject complete;
		    
    public Transform[] vegetablePos;
    public GameObject[] effVegetable;
	public GameObject[] effStarStampObj;
	public GameObject effFailStarStamp;	
			
	public GameObject itemBack;
	public Transform[] itemBackPos;	
	
	public GameObject guideHandEff;
	public GameObject failSound;
	public GameObject successSound;
	public GameObject touchSound;
	public GameObject waitSound;
	public GameObject uiMoveSound;
	public GameObject success2Sound;
	
    private bool successDelayBool;
    private bool failDelayBool;
	private bool itemBackDelayBool;
	private bool successAndFailBool;
	
	private Ray ray;
    private RaycastHit hit;
	private GameObject hitObj;
    public Camera cam;
	
	private Ray ray2D;
    private RaycastHit hit2D;
	private GameObject hitObj2D;
    public Camera cam2D;
    
    public bool isTouchEnable;
    public bool isTouchMove;
    private int selectNum;
	private int gameCount;
    
    private float checkTime = float.MaxValue;
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;
    
	private GameObject tempObj;
	
	private Plane objPlane;
	private GameObject target;
	
	private float distance;	
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	    // The guide hand is hidden four seconds before the idle prompt is due; if waitActionDelay
	    // is 4 or less, it hides as soon as touch is on.
	    if ( isTouchEnable == true && Time.time > checkTime + waitActionDelay - 4.0f ) 
		{					
			guideHandEff.SetActive(false);
		}
		
		if ( isTouchEnable )
		{
			if ( Time.time > checkTime + waitActionDelay )
			{
				bWaitAction = true;
				SetCheckTimeNow();
				
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		if (Input.GetMouseButtonDown(0) && isTouchEnable == true) 
		{
			SetCheckTimeNow();
			
			// Deactivating touchSound before activating it lets a sound object that is still
			// active start again.
			failSound.SetActive(false);
			touchSound.SetActive(false);
			touchSound.SetActive(true);
			
			guideHandEff.SetActive(false);
			
			ray = cam.ScreenPointToRay (Input.mousePosition);
			
			ray2D = cam2D.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
				
				
				// The loop is fixed at four items, matched by name.
				for ( int i = 0; i < 4; i++ ) 
				{
					if ( selectObj3D[i].name == hitObj.name ) 
					{
						isTouchEnable = false;						
						selectNum = i;
						SuccessAction();
						
						// This flag skips the miss path for this tap and stays set until TimeCheck
						// clears it 0.6 seconds later, while touch is already off.
						successAndFailBool = true;
						SetCheckTimeNow();
					}
				}
            }
			
			if ( successAndFailBool == false ) 
			{
				if (Physics.Raycast(ray2D, out hit2D, 100)) 
				{
					hitObj2D = hit2D.transform.gameObject;
					
					target = hitObj2D;
					Debug.Log("MoveTouch MoveTouch ::"+target.name);
							
					// The plane faces along -z through the hit object, so the stamp lands at that
					// object's depth under the pointer.
					objPlane = new Plane (Vector3.back, target.transform.position); 
				
					ray2D = cam2D.ScreenPointToRay (Input.mousePosition);
											
					objPlane.Raycast (ray2D, out distance); 					
					
					Vector3 objPlanePos01 = ray2D.GetPoint(distance);

					Vector3 tempPos01 = new Vector3(objPlanePos01.x, objPlanePos01.y, objPlanePos01.z); 

					FailTouchEff(tempPos01);							
				}
				// A miss plays the fail sound even when the cam2D ray hits nothing.
				FailAction();                
			}	
        }				
	}
	
	void FailTouchEff(Vector3 HitPos)
	{
		// Only one fail stamp exists at a time, because the previous one is destroyed first.
		DestoryGameObj();
		
		tempObj = Instantiate(effFailStarStamp, HitPos , effFailStarStamp.transform.rotation) as GameObject;
		tempObj.SetActive(true);
	}
	
	void DestoryGameObj()
	{
		if ( tempObj != null ) 
		{
			Destroy(tempObj);
		}	
	}
    
    void SuccessAction()
    {
		gameCount++;
		
        //sound Action	
		successSound.SetActive(true);
		
		successDialog[selectNum].SetActive(true);
		effStarStampObj[selectNum].SetActive(true);
        iTween.MoveTo(selectObj3D[selectNum], iTween.Hash("position", vegetablePos[selectNum].position , "time", 1f, "easetype", iTween.EaseType.linear));
        // Disabling the collider stops the same item from being hit again, so gameCount reaches 4
        // only after four different items.
        selectObj3D[selectNum].collider.enabled = false;
        successDelayBool = true;
                
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }
    
    void FailAction()
    {
		failSound.SetActive(true);
    }

    void ItemViewMovePos()
	{
		uiMoveSound.SetActive(true);
		iTween.MoveTo(itemBack, iTween.Hash("position", itemBackPos[0].position , "time", 0.5f, "easetype", iTween.EaseType.linear));
		
		// TimeCheck picks this flag up, waits 0.6 seconds, shows the guide hand and enables touch.
		itemBackDelayBool = true;
		
		StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");		
	}
	
	void ItemViewBackMove()
	{
		uiMoveSound.SetActive(true);
		iTween.MoveTo(itemBack, iTween.Hash("position", itemBackPos[1].position , "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	
    IEnumerator TimeCheck()
    {
        while (true)
        {			
            // Success is checked before the panel flag. A normal success takes 1.2 seconds before
            // touch returns, and the fourth takes 1.8 seconds before complete appears.
            if ( successDelayBool == true )
            {
			    successDelayBool = false;
				
                yield return new WaitForSeconds(0.6f);
                
				effVegetable[selectNum].SetActive(true);
				redCheckIcon[selectNum].SetActive(true);
				success2Sound.SetActive(true);
                
                successAndFailBool = false;
                
                yield return new WaitForSeconds(0.6f);
				
				redCheckIcon3D[selectNum].SetActive(true);
				
				if ( gameCount == 4 ) 
				{
					ItemViewBackMove();
					yield return new WaitForSeconds(0.6f);					
					complete.SetActive(true);
				}
				else
				{
					isTouchEnable = true;
				}
            }
            else if ( itemBackDelayBool == true )
            {
			    itemBackDelayBool = false;
				
                yield return new WaitForSeconds(0.6f);
				
				guideHandEff.SetActive(true);
				
                isTouchEnable = true;
            }
			
            yield return null;
        }    
    }
    
    IEnumerator WaitCheck()
    {
        while (true)
        {			
            if ( bWaitAction == true )
            {
			    bWaitAction = false;
				                            
				// Integer Random.Range excludes 2, so one of the first two wait dialogs is shown.
				int ran = Random.Range(0, 2);
				waitDialog[ran].SetActive(true);
				waitSound.SetActive(true);
				
				guideHandEff.SetActive(true);
				
                yield return new WaitForSeconds(0.8f);                
				
				SetCheckTimeNow();				
            }
			
            yield return null;
        }    
    }	
}
