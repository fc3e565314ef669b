/*
 * Lets the player choose the flute or the guitar icon. Clicks count only between EnableTouch and
 * DisableTouch. A click on fluteIcon or guitarIcon disables touch, sends ZoomInOut to the icon and
 * sends SetMusical 0 or 1 to gameManager. It then shows the matching dialog and stores the choice
 * in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class SelectSceneGameMng : MonoBehaviour 
{
	public GameObject	uiPlane;
	public GameObject	waitDialog;
	
	public GameObject	fluteDialog;
	public GameObject	guitarDialog;
	
	public Camera 		targetCamera;
	public GameObject 	gameManager;
	
	private GameObject	targetObj;
	private bool 		bTouch;
	
	private Ray			ray;
	private RaycastHit	hit;
	
	public void Start () 
	{
		// Slides the UI plane in from y 2 over 0.6 seconds after a one-second delay.
		iTween.MoveFrom(uiPlane.gameObject,iTween.Hash("y",2.0f,"time",0.6f,"delay",1));
	}
	
	public void Update () 
	{
		if(bTouch)
		{
			if(Input.GetMouseButtonDown(0))
			{
				ray = targetCamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit,50.0f))
				{
					if(Time.timeScale == 0)	
						return;
					
					targetObj = hit.transform.gameObject;
					string name = targetObj.name;

					if(name == "fluteIcon")
					{	
						DisableTouch();
						targetObj.gameObject.SendMessage("ZoomInOut");
						
						gameManager.SendMessage("SetMusical",0);
						fluteDialog.SetActive(true);
						PlayerPrefs.SetString("epS201C3_Choice_Music","flute");
					}
					else if(name == "guitarIcon")
					{
						DisableTouch();
						targetObj.gameObject.SendMessage("ZoomInOut");
						
						gameManager.SendMessage("SetMusical",1);
						guitarDialog.SetActive(true);
						PlayerPrefs.SetString("epS201C3_Choice_Music","guitar");
						
					}
				}
			}
		}
	}
	
	public void EnableTouch()
	{
		bTouch = true;
		// While touch is enabled, waitDialog is shown after 10 seconds and every 10 seconds after
		// that.
		InvokeRepeating("WaitDialog",10,10);
	}

	public void DisableTouch()
	{
		bTouch = false;
		// CancelInvoke with no arguments cancels every pending Invoke on this behaviour, including
		// the repeating WaitDialog.
		CancelInvoke();
	}

	public void WaitDialog()
	{
		waitDialog.SetActive(true);
	}

}
