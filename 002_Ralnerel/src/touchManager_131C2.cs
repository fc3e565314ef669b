/*
 * Handles the opening tap. Touching one of cardObj stores its index and original scale in the
 * public hitNum and hitOriginScale, which the drag managers read to pulse and move that card. The
 * card then spins about z while moving to centerPos. When that move's iTween oncomplete fires,
 * SuccessCount turns input off, snaps the card's rotation to centerPos and shows completeScene and
 * uiScene. TimeCheck shows waitDialog after each waitTime without a tap.
 */
using UnityEngine;

public class touchManager_131C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private bool bTime;
	private float limitTime;
	private int touchCnt;

	private Vector3 touchPos;
	private GameObject hitObj;
	
	public Camera cam;
	public bool bStart;
	public int hitNum;
	public Vector3 hitOriginScale;

	public float waitTime = 5f;
	public float moveTime = 0.5f;
	public int totalTouchNum = 3;
	public float rotbyZ = 360f;

	public GameObject[] cardObj;
	public GameObject centerPos;

	public GameObject waitDialog;
	public GameObject waitEff;
	public GameObject uiScene;
	public GameObject completeScene;

	public AudioSource clickSE;
	public AudioSource moveSE;


	void OnEnable()
	{
		limitTime = waitTime;
	}

	void Update()
	{
		if(bStart)
		{
			InputListener();
		}
		
		if(bTime)
		{
			TimeCheck();
		}
	}
	
	void InputListener()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				for(int i=0 ; i < cardObj.Length ; i++)
				{
					if(hit.transform.gameObject == cardObj[i])
					{
						hitNum = i;
						clickSE.Play();

						limitTime = waitTime;
						
						hitObj = hit.transform.gameObject;
						hitOriginScale = hitObj.transform.localScale;
						
						// Turning the card's collider off keeps it from being tapped again.
						hitObj.collider.enabled = false;
						waitEff.SetActive(false);

						SuccessAction();
					}
				}
			}
		}
	}

	/// <summary>
	/// Same handling as InputListener, but the ray is limited to 100 units; Update calls
	/// InputListener.
	/// </summary>
	void ClickCheck()
	{		
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100f))
			{
				for(int i=0 ; i < cardObj.Length ; i++)
				{
					if(hit.transform.gameObject == cardObj[i])
					{
						hitNum = i;
						clickSE.Play();

						limitTime = waitTime;
						
						hitObj = hit.transform.gameObject;
						hitOriginScale = hitObj.transform.localScale;

						hitObj.collider.enabled = false;
						waitEff.SetActive(false);

						SuccessAction();
					}
				}
			}
		}
	}


	void SuccessAction()
	{
		// With DontRequireReceiver, a card without an ActionStart method raises no error.
		hitObj.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);

		moveSE.Play();

		iTween.RotateBy(hitObj, iTween.Hash("amount",new Vector3(0,0,rotbyZ), "time",moveTime, "easeType",iTween.EaseType.easeOutQuad));

		iTween.MoveTo(hitObj,
		                                  iTween.Hash("position",centerPos.transform.position,"time",moveTime,
		                                              "easeType",iTween.EaseType.easeOutQuad,
		                                  			"oncomplete","SuccessCount",
		                                  			"oncompletetarget",gameObject));
	}

	void SuccessCount()
	{
		ClickDisable();

		// Snapping to centerPos's angles discards whatever orientation the rotation tween left.
		hitObj.transform.eulerAngles = centerPos.transform.eulerAngles;

		completeScene.SetActive(true);
		uiScene.SetActive(true);
	}

	void TimeCheck()
	{
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0f)
		{
			limitTime = waitTime;
			
			// waitDialog may be left unassigned, and no hand effect is shown here.
			if(waitDialog != null)
			{
				waitDialog.SetActive(true);
			}
		}
	}
	
	void ClickEnable()
	{
		bStart = true;
		bTime = true;
	}
	
	void ClickDisable()
	{
		bStart = false;
		bTime = false;
	}
}
