/*
 * Waits for a press on the first toucObject and then, while the button stays down, for the pointer
 * to cross both the first and second toucObject. Once both have been crossed, it plays
 * azzleAnimation, activates failSound and notifies mainController through SendMessage.
 */
using UnityEngine;

public class e106_w4_Game1EndDragWait : MonoBehaviour {


    public Camera cam;
    public GameObject mainController;

    public bool isTouchEnable;
    public bool isTouchMove;
    public GameObject azzleAnimation;
    public GameObject[] toucObject;

    public GameObject failSound;
    public AudioClip touchSoundClip;
    private bool bDragStart;
    private bool bDragEnd;
    private int touchNum;
	void Start () {
        isTouchEnable=true;
	}
	
	// Update is called once per frame
	void Update () {
         // A press counts only when its raycast hits an object named like toucObject[0]. Such a
         // press plays touchSoundClip at the world origin and arms dragging.
         if (Input.GetMouseButtonDown(0))
         {
             Ray ray = cam.ScreenPointToRay(Input.mousePosition);
             RaycastHit hitObj; 
            
             if(Physics.Raycast(ray, out hitObj, 100f))
             {
                 GameObject hitTarget = hitObj.transform.gameObject;
                
                 Debug.Log("hitObj.name hitObj.name ::" + hitTarget.name);
                 
                 for( int i =0; i< toucObject.Length;i++)
                 {
                    if ( hitTarget.name == toucObject[0].name )
                    {

                        AudioSource.PlayClipAtPoint(touchSoundClip,Vector3.zero);
                        isTouchMove = true;
                        Debug.Log("success success success ::" + hitTarget.name );
                    }
                 }

             }	
         }

        // On each frame of a held press, passing over either object sets its flag. The order does
        // not matter; both flags set means the drag is complete.
        if ( Input.GetMouseButton(0) && isTouchMove )
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitObj; 
            
            if(Physics.Raycast(ray, out hitObj, 100f))
            {
                GameObject hitTarget = hitObj.transform.gameObject;
                
                Debug.Log("hitObj.name hitObj.name ::" + hitTarget.name);
                
                for( int i =0; i< toucObject.Length;i++)
                {
                    if ( hitTarget.name == toucObject[i].name )
                    {
                        switch(i)
                        {
                            case 0 :
                                     Debug.Log("bDragStart = true ");
                                      bDragStart = true;
                                     break;

                            case 1 :
                                     Debug.Log("bDragEnd = true " );
                                     bDragEnd=true;
                                     break;
                        }

                        if(bDragStart && bDragEnd)
                        {
                             // The flags are cleared so the animation does not replay on every
                             // frame while the pointer stays on an object.
                             bDragStart = false;
                             bDragEnd = false;
                             Debug.Log("AzzleAnimationPlay AzzleAnimationPlay");
                             AzzleAnimationPlay();
                        }
                        
                    }
                }

            }	
        }


        // Release does nothing here, so isTouchMove and any single drag flag stay set into later
        // presses.
        if ( Input.GetMouseButtonUp(0) && isTouchMove )
        {
        }

	}


    void AzzleAnimationPlay()
    {
        azzleAnimation.animation.Play();
        failSound.SetActive(true);
        
        SendMessageMainController();
        
    }



    void SendMessageMainController()
    {
        Debug.Log(" SendMessageMainController SendMessageMainController");
        // RequireReceiver makes Unity log an error if nothing on mainController has
        // Game1EndDragWaitGetMessage. In e106_w4_Game1Controller, that method hides the drag
        // prompt.
        mainController.SendMessage("Game1EndDragWaitGetMessage", SendMessageOptions.RequireReceiver);
        
    }

   


}
