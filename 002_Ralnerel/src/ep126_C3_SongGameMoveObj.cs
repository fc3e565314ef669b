/*
 * Drives one balloon or note clone. On Start it glides to pathArray[0] in 1.5 seconds; the
 * TimeCheck coroutine then loops it along pathArray and allows touches 2 seconds after Start. A
 * touch stamps a star, stops the path, and scales and moves the object to the rainbow's end. The
 * first trigger contact with a collider named like rainBow spawns a star trail; TimeCheck then
 * removes the trail, reports to mainController by the clone's name and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class ep126_C3_SongGameMoveObj : MonoBehaviour {

	public Transform[] 					pathArray;
	public float						movingTime;
	
	public Transform					rainBowEndPos;

	public Transform					rainBowScale;
	public GameObject					mainController;

	public GameObject					heartBallon;
	public GameObject					rainBow;

	public GameObject					effStarTrail;

	private bool						autoFirstBool;
	private bool						isCheck;
	private bool						starTrailDelay;
	
	private bool						touchAction;
	private GameObject					tempObj;

	public GameObject					uiTouch001;												//시작클릭표시 UI
	public GameObject					effStarStamp;

	void starStampEff()
	{
		GameObject tempStarStamp;
		tempStarStamp = Instantiate(effStarStamp, this.gameObject.transform.position , effStarStamp.transform.localRotation) as GameObject;

		tempStarStamp.SetActive(true);
	}
	
	void StartStampCreate()
	{
		GameObject temObj;
		temObj = Instantiate(effStarTrail, effStarTrail.transform.position , effStarTrail.transform.localRotation) as GameObject;
		
		iTween.ScaleTo(temObj, iTween.Hash("scale", effStarTrail.transform.localScale, "time", 0.01f));
		temObj.SetActive(true);
		
		tempObj = temObj;

		starTrailDelay = true;
		StopCoroutine("TimeCheck");
		// Restarting TimeCheck here cancels whatever wait it was in, including the initial 1.8
		// plus 0.2 second path start if that has not finished.
		StartCoroutine("TimeCheck");
	}
	
	void EffectDestory()
	{
		if(tempObj != null)
		{
			Destroy(tempObj);
		}
	}
	
	void Start () 
	{
		ObjectMoveToFirst();
	}
	
	void Update () 
	{
	
	}

	void ObjectMoveToFirst()
	{	
		touchAction = false;

		iTween.MoveTo(this.gameObject, pathArray[0].position, 1.5f);
		autoFirstBool = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void AutoMoveAction()									//풍선이나 음표가 같이 무지개쪽으로 이동한다.
	{
		iTween.Stop(this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("path",pathArray, "time", movingTime, "looptype","loop","easetype","linear"));
	}

	void TouchAction()						//터치용...(스프레이)
	{
		if(touchAction)
		{
			starStampEff();

			uiTouch001.SetActive(false);
			// Switching the touch UI off and straight back on re-runs its OnDisable and OnEnable.
			uiTouch001.SetActive(true);

			iTween.Stop(this.gameObject);
			
			//무지개를 키우고 ~ 무지개 위치로 이동해준다.
			//일반 이미지나 스프라이트에 대한 변환은 전부 이렇게 처리하면 된다
			iTween.ScaleTo(this.gameObject, iTween.Hash("scale", rainBowScale.localScale, "time", 1));
			iTween.MoveTo(this.gameObject, rainBowEndPos.position, 1);
		}
	}

	
	
	void OnTriggerEnter(Collider obj)				//무지개... 혹은 카카오 등...(main 껏 받는다.)
	{
		if(obj.name == rainBow.name)
		{
			Debug.Log("OnTriggerEnter OnTriggerEnter ::"+obj.name);
			// isCheck makes only the first contact count, so an object that touches the rainbow
			// again does not report twice.
			if(!isCheck)
			{
				isCheck = true;

				Debug.Log("crush crush crush");

				StartStampCreate();			
			}
		}
	}

	
	void AniStop()
	{
		iTween.Stop(this.gameObject);
		EffectDestory();
		// The star trail is removed first so it is not left behind when this object goes.
		Destroy(this.gameObject);
	}

	void OnEnable() 
	{

	}
	
	void OnDisable() 
	{

	}

	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(autoFirstBool)
			{
				autoFirstBool = false;
				
				yield return new WaitForSeconds(1.8f);
				AutoMoveAction();
				yield return new WaitForSeconds(0.2f);
				
				touchAction = true;
			}
			else if(starTrailDelay)
			{
				starTrailDelay = false;
				yield return new WaitForSeconds(1);
				EffectDestory();
				yield return new WaitForSeconds(0.5f);

				// These are the balloon templates' names with the "(Clone)" suffix Instantiate
				// adds; any other clone is treated as a note and passes itself so the controller
				// can match it by name.
				if(this.gameObject.name == "heart_balloon_01(Clone)")
				{
					mainController.SendMessage("ReceiveHeartBallon",SendMessageOptions.RequireReceiver);				//풍선 1
				}
				else if(this.gameObject.name == "heart_balloon_02(Clone)")
				{
					mainController.SendMessage("ReceiveHeartBallon2",SendMessageOptions.RequireReceiver);			//풍선 2
				}
				else
				{
					mainController.SendMessage("ReceiveNoteSymBol",this.gameObject,SendMessageOptions.RequireReceiver);					//음표 
				}

				yield return new WaitForSeconds(0.1f);
				Destroy(this.gameObject);
			}
			yield return null;	
		}
	}	
}
