/*
 * Runs a tap-to-choose question. While enableTouch is set, each click is raycast from m_camera and
 * the hit is compared with rightEff and wrongEff. The right choice hides both targets and shows
 * rightScene. The wrong choice hides wrongEff, shows wrongScene and turns touch back on after two
 * seconds. When waitActionItem is set, an idle countdown of waitTouchMax seconds runs while b_time
 * is on, and it shows waitActionItem each time it runs out.
 */
using UnityEngine;
using System.Collections;

public class DoYouSee_118_c1 : MonoBehaviour 
{

	public GameObject rightEff;
	public GameObject wrongEff;
	
	public GameObject rightScene;
	public GameObject wrongScene;
	
	public GameObject waitActionItem;
	public float waitTime;
	public float waitTouchMax = 10f;
	
	public bool b_time = false;

	public bool enableTouch = false;
	private RaycastHit hit;
	private Ray ray;
	public Camera m_camera;
	
	// Use this for initialization
	void Start () 
	{
		if(waitActionItem == null)
		{
			Debug.Log("waitActionItem == null");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && enableTouch)
        {
            ray = m_camera.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit, 100))
			{

				// Clicks made while the game is paused are ignored.
				if(Time.timeScale == 0f)
				{
					return;
				}
				
				if(rightEff == hit.transform.gameObject)
                {
					Debug.Log("touch rightEff");
                	OnClick_Right();
                }
				
				if(wrongEff == hit.transform.gameObject)
                {  
					Debug.Log("touch wrongEff");	
             		StartCoroutine("OnClick_Wrong");
                }
			}
		}

		if(waitActionItem != null && b_time == true)
		{
			WaitTimeCheck();
		}
	}
	

	private void OnClick_Right()
	{
		rightEff.SetActive(false);
		wrongEff.SetActive(false);
		DisableTouch();
		
		rightScene.SetActive(true);
	}
	
	private IEnumerator OnClick_Wrong()
	{
		DisableTouch();
		wrongEff.SetActive(false);
		
		wrongScene.SetActive(true);
		
		yield return new WaitForSeconds(2);
		EnableTouch();
	}
	
	
	
	
	
	
	
	
	
	// 필요한 함수들
	private void EnableTouch()
	{
		enableTouch = true;
		
		if(waitActionItem != null)
		{
			b_time = true;
			waitTime = waitTouchMax;
		}

	}
	
	private void DisableTouch()
	{
		enableTouch = false;
		
		if(waitActionItem != null)
		{
			b_time = false;
			waitTime = waitTouchMax;
		}
	}
	

	
	private void WaitTimeCheck()
	{

		waitTime -= Time.deltaTime;
		// Restarting from waitTouchMax makes the reminder repeat: with waitTouchMax at 10 it fires
		// after every 10 seconds of idle time.
		if(waitTime < 0)
		{
			waitTime = waitTouchMax;
			waitActionItem.SetActive(true);
		}
	}
}
