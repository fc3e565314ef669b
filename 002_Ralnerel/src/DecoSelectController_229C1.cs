/*
 * Runs a two-stage decorating step: first a wrapper for the bouquet is chosen, then a ribbon. Each
 * choice is made by tapping an item or dragging it onto WraperArea or RibbonArea. The bouquet and
 * the wrapper panel animate in first. The chosen item is animated onto the bouquet and its 0-based
 * index is saved to PlayerPrefs for BouqueGrapper_229 to read later. isGameStart stays false until
 * GameStarter runs, so touches before that are ignored. RebonStarter brings in the ribbon panel
 * and endingStarter moves the finished bouquet out.
 */
using UnityEngine;
using System.Collections;

public class DecoSelectController_229C1 : myTouchController {
	
	public GameObject boupuet;
	public Transform Pos_DecoStart;
	public Transform Pos_Pop;
	
	public Transform Pos_Exit;
	
	public GameObject[] UI_Set;
	public GameObject[] Action_Wrappers;
	public GameObject[] Action_Ribones;
	public Transform[] UI_Wrappers;
	public Transform[] UI_Ribones;
	
	public GameObject Dialog_WrapStart;
	public GameObject Dialog_RibonStart;
	
	public GameObject[] Dialog_IsaSuccessReaction;
	public GameObject Dialog_WrapComplete;
	public GameObject Dialog_RibonComplete;
	
	private int gameCount;	
	private bool isGameStart;
	private bool isTouchEnable;

	public GameObject Eff_Ending;
	
	public AudioSource Snd_Eff;
	public AudioSource Snd_UIAppear;
	public 	AudioSource Snd_ObjAppear;
	
	private GameObject touchObject;
	
	private Vector3[] Pos_WrapOrigin;
	private Vector3[] Pos_RibonOrigin;

	public GameObject Eff_WrapGroup;
	public GameObject Eff_RibonGroup;

	public AudioSource Snd_Touch;
	public AudioSource Snd_Drop;
	public AudioSource Snd_fail;
        public Transform bouquetEnd;

        public GameObject GuideHand;
        public GameObject GuideHand2;
        public GameObject WraperArea;
        public GameObject RibbonArea;
	// Use this for initialization
	void Start () {
		gameCount = 0;
		StartCoroutine(AfterAction());
		
		// Both origin arrays are filled in one loop sized by UI_Wrappers, so UI_Ribones needs at
		// least as many entries or this throws.
		Pos_WrapOrigin = new Vector3[UI_Wrappers.Length];
		Pos_RibonOrigin = new Vector3[UI_Ribones.Length];
		for(int i=0;i<UI_Wrappers.Length;i++)
		{
			Pos_WrapOrigin[i] = UI_Wrappers[i].transform.position;
			Pos_RibonOrigin[i] = UI_Ribones[i].transform.position;
		}
	}
	
	/// <summary>
	/// The 0.1 s wait lets Start finish recording origins before the bouquet flies to
	/// Pos_DecoStart.
	/// </summary>
	IEnumerator AfterAction()
	{
		yield return new WaitForSeconds(0.1f);
		boupuet.SetActive(true);
		Snd_ObjAppear.Play();
		iTween.MoveTo(boupuet,iTween.Hash("position",Pos_DecoStart,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		iTween.RotateTo(boupuet,iTween.Hash("rotation",Pos_DecoStart,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(1);
		
		Dialog_WrapStart.SetActive(true);
		UI_Set[0].SetActive(true);
		
		iTween.MoveTo(UI_Set[0],iTween.Hash("position",Pos_Pop,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		Snd_UIAppear.Play();
		// The wrapper origins are recorded again after the panel has popped in. Items returned
		// after a failed drop then land where they sit on screen, not at their pre-animation
		// spots.
		yield return new WaitForSeconds(5.5f);
		for(int i=0;i<UI_Wrappers.Length;i++)
		{
			Pos_WrapOrigin[i] = UI_Wrappers[i].transform.position;
		}
		isTouchEnable = true;
		
		// Sets both the local flag and the inherited touchEnable, then shows the guide hand and
		// the drop area for the wrapper stage.
		touchEnable = true;
		
		
		
                GuideHand.SetActive(true);
                WraperArea.SetActive(true);
	}
	public override void touchBegan(GameObject beganTarget)
	{
	
		if(!isGameStart)
		{
			return;
		}
		Snd_Touch.Play();
		// The touched item is remembered so the later release or drop handler knows which wrapper
		// or ribbon it was.
		touchObject = beganTarget;
        offset.y = 0.3f;
                if (GuideHand != null)
                {
                    GuideHand.SetActive(false);
                }
                if (GuideHand2 != null)
                {
                    GuideHand2.SetActive(false);
                }
		// Started by name so touchRelease can cancel it with StopCoroutine.
		StartCoroutine("checkDragOn");
		
	}
	bool isDragTriggerOn = false;
	/// <summary>
	/// Drag mode only turns on 0.15 s after a touch begins. A shorter press stays a tap.
	/// </summary>
	IEnumerator checkDragOn()
	{
		isDragTriggerOn = false;
		ObjDragMode = false;
		yield return new WaitForSeconds(0.15f);
		isDragTriggerOn = true;
		ObjDragMode = true;
	}
	public override void touchRelease(GameObject touchTarget)
	{
		
		// Released before checkDragOn finished, so it counts as a tap and picks the item directly.
		// Names must be in the form a_wrapper_N or a_ribon_N. For example, a_wrapper_2 splits to
		// "wrapper" and "2" and starts wrapperAction(2).
		if(!isDragTriggerOn)
		{
			StopCoroutine("checkDragOn");
			if(touchObject.name.Split('_')[1].Equals("wrapper"))
			{
				Eff_WrapGroup.SetActive(false);
				WraperArea.SetActive(false);
			}else if(touchObject.name.Split('_')[1].Equals("ribon"))
			{
				Eff_RibonGroup.SetActive(false);
				RibbonArea.SetActive(false);
			}

			if(touchObject.name.Split('_')[1].Equals("wrapper"))
			{
				int cindex = int.Parse(touchObject.name.Split('_')[2]);
				
				StartCoroutine(wrapperAction(cindex));
			
				touchObject = null;
			}else if(touchObject.name.Split('_')[1].Equals("ribon"))
			{
				int rindex = int.Parse(touchObject.name.Split('_')[2]);
				StartCoroutine(rebonAction(rindex));
				
				touchObject = null;
			}
			Snd_Drop.Play();
		}
		
		isDragTriggerOn = false;
	}
	public override void dragAndDropAction(GameObject selectedTarget)
	{
	
		if(!isGameStart)
		{
			return;
		}
		
		
		if(selectedTarget!=null)
		{
			// Only a wrapper dropped on WraperArea, or a ribbon on RibbonArea, is accepted. The
			// area is hidden either way once something lands on it.
			if(selectedTarget.name.Equals("WraperArea"))
			{
				if(touchObject.name.Split('_')[1].Equals("wrapper"))
				{
					int cindex = int.Parse(touchObject.name.Split('_')[2]);
					StartCoroutine(wrapperAction(cindex));
					touchObject.SetActive(false);
					touchObject = null;
				}
				WraperArea.SetActive(false);
				Snd_Drop.Play();
				
			}else if(selectedTarget.name.Equals("RibbonArea"))
			{
				if(touchObject.name.Split('_')[1].Equals("ribon"))
				{
					int ribonindex = int.Parse(touchObject.name.Split('_')[2]);
					StartCoroutine(rebonAction(ribonindex));
					touchObject.SetActive(false);
					touchObject = null;
				}
				RibbonArea.SetActive(false);
				Snd_Drop.Play();
			}else{
				
				// Any other drop target sends the item back to its recorded origin. N is 1-based,
				// so a_ribon_1 returns to Pos_RibonOrigin[0].
				int rebacindex= int.Parse(touchObject.name.Split('_')[2]);
				
				if(touchObject.name.Split('_')[1].Equals("wrapper"))
				{
					iTween.MoveTo(touchObject,iTween.Hash("position",Pos_WrapOrigin[rebacindex-1],"speed",1.0,"easetype",iTween.EaseType.easeOutSine));
				}else if(touchObject.name.Split('_')[1].Equals("ribon"))
				{
					iTween.MoveTo(touchObject,iTween.Hash("position",Pos_RibonOrigin[rebacindex-1],"speed",1.0,"easetype",iTween.EaseType.easeOutSine));
				}
				
				
				Snd_fail.Play();
				touchObject = null;
			}
		}else
		{
			// A drop over nothing also returns the item to its origin and plays the fail sound.
			int rebacindex= int.Parse(touchObject.name.Split('_')[2]);
			
			if(touchObject.name.Split('_')[1].Equals("wrapper"))
			{
				iTween.MoveTo(touchObject,iTween.Hash("position",Pos_WrapOrigin[rebacindex-1],"speed",1.0,"easetype",iTween.EaseType.easeOutSine));
			}else if(touchObject.name.Split('_')[1].Equals("ribon"))
			{
				iTween.MoveTo(touchObject,iTween.Hash("position",Pos_RibonOrigin[rebacindex-1],"speed",1.0,"easetype",iTween.EaseType.easeOutSine));
			}
			
			
			Snd_fail.Play();
			touchObject = null;
		}
	}
	
	
	/// <summary>
	/// index is 1-based from the object name. Input is switched off and the wrapper panel slides
	/// out before the chosen wrapper appears.
	/// </summary>
	IEnumerator wrapperAction(int index)
	{
		touchEnable = false;
		iTween.MoveTo(UI_Set[0],iTween.Hash("position",Pos_Exit,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		
		yield return new WaitForSeconds(0.5f);
		
		Action_Wrappers[index-1].SetActive(true);
		// The ribbon key is removed so a ribbon saved earlier does not carry over. Until a ribbon
		// is picked, BouqueGrapper_229 reads the PlayerPrefs default of 0. The wrapper is stored
		// 0-based, so wrapper 3 saves 2 and later activates bouquet[2].
		PlayerPrefs.DeleteKey("riboneIndex_229");
		PlayerPrefs.SetInt("wrapperIndex_229",index-1);
		
		Snd_ObjAppear.Play();
		// Slides the wrapper to its parent's local origin so it sits on the bouquet.
		iTween.MoveTo(Action_Wrappers[index-1],iTween.Hash("position",new Vector3(0,0,0),"time",0.5f,"easetype",iTween.EaseType.easeOutSine,"isLocal",true));
		
		yield return new WaitForSeconds(0.5f);
		Dialog_IsaSuccessReaction[0].SetActive(true);
		
		yield return new WaitForSeconds(2.0f);
		
		Dialog_WrapComplete.SetActive(true);
		
	}
	void GameStarter()
	{
		isGameStart = true;
	}
	/// <summary>
	/// Starts the ribbon stage by popping UI_Set[1] in to Pos_Pop.
	/// </summary>
	void RebonStarter()
	{
		Dialog_RibonStart.SetActive(true);
		
		iTween.MoveTo(UI_Set[1],iTween.Hash("position",Pos_Pop,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
        Snd_UIAppear.Play();
        StartCoroutine("waitAfterSavePos");
		
		
		
	}

    IEnumerator waitAfterSavePos()
    {
       // Waits 0.5 s, the length of the panel's move, before recording ribbon origins, then
       // re-enables input.
       yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < UI_Ribones.Length; i++)
        {
            Pos_RibonOrigin[i] = UI_Ribones[i].transform.position;
        }
        GuideHand2.SetActive(true);
        touchEnable = true;
        RibbonArea.SetActive(true);
    }
	
	void endingStarter()
	{
		// On completion iTween calls moveafter on this object by name, so that method must keep
		// its name.
		iTween.MoveTo(boupuet,iTween.Hash("position",bouquetEnd,"time",0.5f,"easetype",iTween.EaseType.easeOutSine,"oncomplete","moveafter","oncompletetarget",this.gameObject));
		
	}
	void moveafter()
	{		
		Eff_Ending.SetActive(true);
		Snd_Eff.Play();
		
	}
	
	/// <summary>
	/// Mirrors wrapperAction for ribbons: 1-based index in, 0-based index saved under
	/// riboneIndex_229.
	/// </summary>
	IEnumerator rebonAction(int index)
	{
		touchEnable = false;
		iTween.MoveTo(UI_Set[1],iTween.Hash("position",Pos_Exit,"time",0.5f,"easetype",iTween.EaseType.easeOutSine));
		yield return new WaitForSeconds(0.5f);
		
		Action_Ribones[index-1].SetActive(true);
		
		
		Snd_ObjAppear.Play();
		iTween.MoveTo(Action_Ribones[index-1],iTween.Hash("position",new Vector3(0,0,0),"time",0.5f,"easetype",iTween.EaseType.easeOutSine,"isLocal",true));
		
		PlayerPrefs.DeleteKey("riboneIndex_229");
		PlayerPrefs.SetInt("riboneIndex_229",index-1);						
		
		
		yield return new WaitForSeconds(0.5f);
		Dialog_IsaSuccessReaction[0].SetActive(true);
		
		yield return new WaitForSeconds(2.0f);
		Dialog_RibonComplete.SetActive(true);	
		
		yield return new WaitForSeconds(2.0f);
	}
}
