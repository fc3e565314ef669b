/*
 * After ActionStart, waits for the player to touch waitTouchObject or for waitTime seconds to
 * pass. Whichever comes first hides that object, shows nextScene and disarms the wait. The timer
 * is then reset to waitTime, ready for a later ActionStart.
 */
using UnityEngine;

public class NextProcessing_011_c1 : MonoBehaviour
{
    public GameObject nextScene;

    public int waitTime;
    public GameObject waitTouchObject;

    public Camera cam;
	
	private Ray ray;
	private RaycastHit hit;
	
	private bool bActionStart = false;
    
	private float limitTime;

	void Start ()
	{
	}
    
    void ActionStart()
    {
		limitTime = waitTime;
        bActionStart = true;
    }

	void Update ()
	{
		if(!bActionStart)
			return;

        if (Input.touchCount > 0)
        {
            for (int index = 0; index < Input.touchCount; index++)
            {
                Touch touch = Input.GetTouch(index);
                // Only touches that have just begun are checked, each by a raycast from cam. A
                // touch that hits any other collider is ignored.
                if (touch.phase == TouchPhase.Began)
                {
                    Ray ray = cam.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                    // Touch input is dropped while the game is paused.
                    if( Time.timeScale == 0.0f )
                                return;
                        if (hit.transform.gameObject == waitTouchObject)
                        {
				            limitTime = waitTime;
                            waitTouchObject.SetActive(false);
                            nextScene.SetActive(true);
					        bActionStart = false;
                        }
                    }
                }
            }
        }
                    
		limitTime -= Time.deltaTime;
		if(limitTime < 0.0f)
		{
			limitTime = waitTime;
			waitTouchObject.SetActive(false);
			nextScene.SetActive(true);
			bActionStart = false;
		}		
	}
}
