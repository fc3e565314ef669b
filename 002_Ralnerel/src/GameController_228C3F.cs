/*
 * Steps the action camera through four viewpoints in order, one per NextStep call, then switches
 * to the quarter-view camera and guide dialog and disables itself. The checker's collider is on
 * only while a touch is held, so it only detects things during a press. Each move ends by sliding
 * Obj_Magnify into place and showing the guide hand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController_228C3F : myTouchController
{

	public Camera[] Char_GameLocation;

	public GameObject ActionCamRoot;
	public Camera ActionCam;

	public GameObject Obj_Magnify;
	public Transform Pos_Magnify;
	private Vector3 Pos_OriginMagnify;
	public Checker_228C3F checker;
	private int gameIndex=0;
	
	public GameObject Dialog_Guide;
	public GameObject Camera_QuarterView;

	public GameObject[] Obj_Cuttons;
	bool isTouchBegan;

        public GameObject Guide_Hand;

      public AudioSource Snd_Appear;
	// Use this for initialization
	void Start ()
	{
		
		// The checker starts inert and is only switched on by a touch.
		checker.gameObject.collider.enabled = false;
		Pos_OriginMagnify = Obj_Magnify.transform.position;
		
		
	}
	void StartGame()
	{
		NextStep();
		 
	}
	public override void touchBegan(GameObject touchTarget)
	{
		if(touchTarget !=null){
			isTouchBegan = true;
                        if (Guide_Hand.activeSelf)
                        {
                            Guide_Hand.SetActive(false);
                        }
			if(!checker.isChecking)
			{
				// Skipped while the checker is mid-check, so a new touch does not re-arm it.
				checker.gameObject.collider.enabled =true;
			}
		}
	}
	
	public override void touchRelease(GameObject touchTarget)
	{
		if(touchTarget !=null){
			isTouchBegan = false;
			checker.gameObject.collider.enabled = false;
			checker.releaseAction();
			
		}
	}
	
	//checker가 Checking 상태를 미리 끝맺음
	public void NextStep()
	{
		if(checker.isChecking)
		{
			checker.isChecking = false;
		}
	

		// gameIndex runs 0 to 3. Calls one to four move to Char_GameLocation[0] to [3] and tell
		// the checker the current index. The fifth call ends the step through waitAfterChange.
		if(gameIndex>3)
		{
			StartCoroutine("waitAfterChange");
			return;
		}
		StartCoroutine(GotoIndexingLocation(gameIndex));
		checker.currentindex = gameIndex;
		gameIndex++;
		
	
		
	}
	
	IEnumerator waitAfterChange()
	{
		yield return new WaitForSeconds(0.5f);
		Camera_QuarterView.SetActive(true);
		Dialog_Guide.SetActive(true);
		this.gameObject.SetActive(false);

	}
	
	IEnumerator GotoIndexingLocation(int index)
	{
		iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position",Char_GameLocation[index].transform,"time",2f,"easetype",iTween.EaseType.easeOutSine));
		iTween.RotateTo(ActionCam.gameObject, iTween.Hash("rotation",Char_GameLocation[index].transform,"time",2f,"easetype",iTween.EaseType.linear));
		
	
		
		
		
		if(index == 0)
		{
		
			// Only on the first location are both Obj_Cuttons faded to 30% alpha during the camera
			// move.
			iTween.ColorTo(Obj_Cuttons[0],iTween.Hash("a",0.3f,"time",2f,"easetype",iTween.EaseType.linear));
			
			iTween.ColorTo(Obj_Cuttons[1],iTween.Hash("a",0.3f,"time",2f,"easetype",iTween.EaseType.linear));
		}
		
		// The 1.85 s wait is just short of the 2 s camera move. A finger still held down then
		// re-arms the checker as the view arrives.
		yield return new WaitForSeconds(1.85f);
		if(isTouchBegan)
		{
			checker.gameObject.collider.enabled = true;
		}
                Snd_Appear.Play();
		
		if(index ==0)
		{
		
			// The first location also switches the camera's projection and waits 2 s more before
			// the magnifier slides in.
			ActionCam.GetComponent<CameraProjectionChange>().ChangeProjection = true;
			yield return new WaitForSeconds(2.0f);
			Obj_Magnify.collider.enabled = true;
			iTween.MoveTo(Obj_Magnify,iTween.Hash("x",Pos_Magnify.transform.position.x,"y",Pos_Magnify.transform.position.y,"time",2f,"easetype",iTween.EaseType.easeOutSine));
		}else
		{
			Obj_Magnify.collider.enabled = true;
			iTween.MoveTo(Obj_Magnify,iTween.Hash("x",Pos_Magnify.transform.position.x,"y",Pos_Magnify.transform.position.y,"time",2f,"easetype",iTween.EaseType.easeOutSine));
		}

          yield return new WaitForSeconds(1.75f);
          Guide_Hand.SetActive(true);

	}
	void Pop_FootPrint()
	{
	}
}
