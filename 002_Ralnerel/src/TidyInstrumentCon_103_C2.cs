/*
 * Runs a tap-the-box game. While enabled, a click raycast from cam that hits one of boxes disables
 * that box's collider and hint effect, stops running cutscenes and the helper effect, and spawns
 * the success effect at the click. It also plays a random success scene and the correct sound,
 * then tweens the matching instrument into the box and the box along its path. boxes, instruments,
 * boxInduceEffs and paths are matched by index. After the last box, the path tween's completion
 * shows endScene and deactivates this object.
 */
using UnityEngine;

public class TidyInstrumentCon_103_C2 : MonoBehaviour 
{
	public GameObject[] boxes;
	public GameObject[] instruments;
	public GameObject startScene;
	public GameObject[] successScenes;
	public GameObject waitScene;
	public GameObject endScene;
	public GameObject[] boxInduceEffs;
	public GameObject induceEff;	// 도우미 이펙트
	public GameObject successEff;	// 성공 이펙트
	public LcPath[] paths;
	public AudioSource correctSound;
	public AudioSource boxMoveSound;
	public Camera cam;
	public Camera cam2d;

	private GameObject hitObj;
	private GameObject induceEffClone;
	private GameObject successEffClone;
	/// <summary>
	/// MaxValue keeps the wait scene hidden until the first correct tap and after the last one.
	/// </summary>
	private float checkTime = float.MaxValue;
	private Ray ray;
	private RaycastHit hit;

	private bool isTouchEnable		= false;
	private int index;
	private int gamePlayCnt;

	void Start () 
	{
		startScene.SetActive(true);
	}
	
	void Update () 
	{	
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				hitObj = hit.transform.gameObject;

				for(index = 0; index < boxes.Length; index++)
				{
					if(hitObj == boxes[index])
					{
						// The disabled collider makes each box count once toward gamePlayCnt.
						hitObj.collider.enabled = false;
						boxInduceEffs[index].SetActive(false);
						StopSuccessScene();
	                    StopWaitScene();
						
	                    OffInduceEff();
						
						successEffClone = Instantiate(successEff, cam2d.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,cam2d.WorldToScreenPoint(successEff.transform.position).z)), successEff.transform.rotation) as GameObject;
						successEffClone.SetActive(true);
						PlaySuccessScene();
						
						// Restarts the idle clock, e.g. a hit at 42 s shows waitScene from 52 s
						// unless another box is hit first.
						SetCheckTimeNow();
						correctSound.Play();
						gamePlayCnt++;
						if(gamePlayCnt == boxes.Length)
						{						
							SetCheckTimeMax();
						}					
	
						GameObject hitBox = boxes[index];
						// Parenting makes the instrument follow the box's later shrink and path
						// move.
						instruments[index].transform.parent = hitBox.transform;
						iTween.ScaleBy(instruments[index],iTween.Hash("amount",Vector3.one * 0.4f,"delay",0f,"time",1f));
						iTween.MoveTo(instruments[index],iTween.Hash("position",hitBox.transform.position,"delay",0f,"time",1f));
						// The box tweens start 1.5 s later, after the instrument's 1 s move;
						// onstart plays the move sound and oncomplete calls CheckPlayCnt.
						iTween.ScaleBy(hitBox,iTween.Hash("amount",Vector3.zero,"delay",1.5f,"time",1f,"easetype",iTween.EaseType.easeOutQuad));
						iTween.MoveTo(hitBox,iTween.Hash("path",paths[index].forms,"delay",1.5f,"time",1f,"easetype",iTween.EaseType.easeOutQuad,"onstart","PlayBoxMoveSound","onstarttarget",gameObject,"oncomplete","CheckPlayCnt","oncompletetarget",gameObject));
	                    break;
	                 }
	    			}
			}
		}
		// Runs every frame, even while input is disabled.
		PlayWaitScene();
	}

	void PlayBoxMoveSound()
	{
		boxMoveSound.Play();
	}

	void PlayWaitScene() 
	{
		if(checkTime + 10 < Time.time) 
		{
			waitScene.SetActive(true);
		}
	}

	void StopWaitScene() 
	{
		if(waitScene.activeSelf) 
		{		
			waitScene.SendMessage("EndCutscene",SendMessageOptions.DontRequireReceiver);
			// Besides EndCutscene, each step's actor audio is stopped directly.
			foreach(CutsceneStep step in waitScene.GetComponent<CutsceneMgr>().steps) 
			{
				step.actor.audio.Stop();
			}
		}
	}

	void PlaySuccessScene() 
	{
		successScenes[Random.Range(0,successScenes.Length)].SetActive(true);
	}

	void StopSuccessScene() 
	{
		foreach(GameObject curScene in successScenes) 
		{
			if(curScene.activeSelf) 
			{			
				curScene.SendMessage("EndCutscene",SendMessageOptions.DontRequireReceiver);
				foreach(CutsceneStep step in curScene.GetComponent<CutsceneMgr>().steps) 
				{
					step.actor.audio.Stop();
				}
			}
		}
	}
	
	void CheckPlayCnt()
                             {
		// Every box's path tween calls this, but only calls made once the count equals
		// boxes.Length end the game.
		if(gamePlayCnt == boxes.Length)
		{
			endScene.SetActive(true);
			gameObject.SetActive(false);
		}
	}

	void SetIsTouchEnable() 
	{
		isTouchEnable = true;
	}
	void SetIsTouchDisable() 
	{
		isTouchEnable = false;
	}
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	// 도우미 이펙트 활성
	void SetInduceEff() 
	{
		// Only one helper clone exists at a time; a destroyed clone compares equal to null in
		// Unity, so a later call makes a new one.
		if(induceEffClone == null) 
		{
			induceEffClone = Instantiate(induceEff, induceEff.transform.position, induceEff.transform.rotation) as GameObject;
			induceEffClone.SetActive(true);
		}
	}
	
	// 도우미 이펙트 비활성
	void OffInduceEff() 
	{
		if(induceEffClone != null) 
		{
			Destroy(induceEffClone);
		}
	}
	
	void SetBoxInduceEffs() 
	{
		for(int i = 0; i < boxInduceEffs.Length; i++) 
		{
			boxInduceEffs[i].SetActive(true);
		}
	}
}
