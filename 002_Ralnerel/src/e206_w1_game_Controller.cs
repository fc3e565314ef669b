/*
 * Runs a five-round carrot game from mouse input each frame. Carrots are named with a number and
 * '_' prefix. Pressing one spawns a drag effect that follows the pointer and marks that number.
 * Dragging onto the object named after a carrot plus '_D', with the same number, plays the first
 * move clip and locks touch. TimeCheck, restarted by name, then plays the timed follow-up that
 * reveals the next 2D carrot. After five carrots it stops the animations, shows the end action and
 * hides the chosen carrots. Idle time with touch enabled plays a random wait sound.
 */
using UnityEngine;
using System.Collections;

public class e206_w1_game_Controller : MonoBehaviour {

	public GameObject gameGuide;
	public GameObject gameStart;
	public GameObject[] carrotArray;
	public GameObject[] carrot2DArray;
	public GameObject dragfxAndMove;
	public GameObject[] successSound;
	public GameObject[] waitSound;
	public GameObject failSound;
	public GameObject successFxParticle;
	public GameObject suceessGetSound;
	public GameObject endAction;
	public Camera cam;
	public GameObject appearEvent;
	public GameObject appearEvent02;
	public GameObject drag01Sound;

	GameObject tempHitObj;
	
	bool bGameGuideDelay;
	bool bGameStartDelay;
	bool bGameAnimation01Delay;
	bool bGameEndDelay;
	
	bool carrotBool=false;
	
	public bool isTouchEnable;
	public bool isTouchMove;
		
	int selectIndex = 0;
	int gameCount = 0;
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	
	Plane objPlane;
	GameObject target;
	float distance;
	public float waitActionDelay;
	bool bWaitAction;
	
	Vector3 originalVec3;
	/// <summary>
	/// Holds the 1-based number of the carrot won in each of the five rounds, filled at index
	/// gameCount.
	/// </summary>
	int[] tempSelectNum = new int[5];
	
	/// <summary>
	/// Indexed by carrot number minus one, so names must number from 1, and carrotArray can hold at
	/// most twelve entries.
	/// </summary>
	bool[] isTouchCorrot = new bool[12];
	
	float checkTime = float.MaxValue;

	void SetCheckTimeNow(){		checkTime = Time.time;		}
	void SetCheckTimeMax(){		checkTime = float.MaxValue;	}

	/// <summary>
	/// Touch stays disabled until TimeCheck sees bGameStartDelay and waits 0.5 s.
	/// </summary>
	void Start () {
		gameStart.SetActive(true);
		bGameStartDelay = true;
		for(int i=0; i<carrotArray.Length; i++)
		{
			isTouchCorrot[i] = false;
			CarrotAnimaitionScale(i);
		}
		
		SetCheckTimeNow();
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void Update () {

		if(isTouchEnable){
			if(Time.time > checkTime + waitActionDelay){
				bWaitAction = true;
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
				SetCheckTimeNow();
			}
		}else{
			SetCheckTimeNow();
		}
		
		
		
		
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				
				carrotBool = false;

				target = null;
				for(int k=0; k<carrotArray.Length; k++)
				{
					if(hitObj.name == carrotArray[k].name)
					{
						// The text before the first '_' must parse as an integer, or int.Parse
						// throws; a name such as 4_x gives 4 and flags isTouchCorrot[3].
						int tempIndex = int.Parse(hitObj.name.Split(new char[] {'_'})[0]);
						
						GameObject dragFx = (GameObject) Instantiate(dragfxAndMove, hitObj.transform.position, Quaternion.identity);
						
						
						dragFx.SetActive(true);
						
						
						target = dragFx;
						
						tempHitObj = null;
						tempHitObj = hitObj;
						isTouchMove = true;
						
						selectIndex = tempIndex;	
						isTouchCorrot[selectIndex-1] = true;
					}
				}
			}
		}
		
		if(Input.GetMouseButton(0))
		{
			Ray rey_GROUND_FOLLOW = cam.ScreenPointToRay(Input.mousePosition);
			
			if(target != null)
			{
				objPlane = new Plane(Vector3.forward, target.transform.position);
				rey_GROUND_FOLLOW = cam.ScreenPointToRay(Input.mousePosition);
				objPlane.Raycast(rey_GROUND_FOLLOW, out distance);
				Vector3 targetPos = rey_GROUND_FOLLOW.GetPoint(distance);
				Vector3 nextPos = new Vector3(targetPos.x,targetPos.y,dragfxAndMove.transform.localPosition.z);
				target.transform.position = nextPos;
			}
			
			
			if(isTouchMove)
			{
				if(Physics.Raycast(rey_GROUND_FOLLOW, out hit, 100))
				{
					hitObj = hit.transform.gameObject;

					// This runs for any collider under the pointer, so every such object's name
					// needs a numeric prefix, or int.Parse throws.
					int hitNum = int.Parse(hitObj.name.Split(new char[] {'_'})[0]);
					
					
					drag01Sound.SetActive(true);
					
					for(int k=0; k<carrotArray.Length; k++)
					{
						string tempString = carrotArray[k].name +"_D";
						// A drop counts only on a '_D' object whose number was flagged by the
						// press, so carrot 4 must land on its own target; the clip then plays on
						// carrotArray[hitNum-1], so the array must be ordered by number.
						if(hitObj.name == tempString && isTouchCorrot[hitNum-1])
						{
							appearEvent.SetActive(true);
							isTouchMove = false;
							isTouchEnable = false;
							CarrotAnimaitionMove01(hitNum-1);
							carrotBool = true;
							// Both colliders are turned off so that a finished carrot and its
							// target cannot be picked again.
							hitObj.collider.enabled = false;
							tempHitObj.collider.enabled = false;
							
						}
					}
				}
			}
			SetCheckTimeNow();
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			drag01Sound.SetActive(false);
			// Releasing while carrotBool is false turns on failSound, whether or not a carrot was
			// pressed, and destroys any effect; after a success, only the press flags are cleared.
			if(carrotBool == false)
			{
				failSound.SetActive(true);
				if(target != null)
				{
					target.transform.position = originalVec3;
					target.SetActive(false);
					Destroy(target);
					ReSetCarrot();
				}
				
				
			}else{
				ReSetCarrot();
			}
			SetCheckTimeNow();
		}
	}
	
	void ReSetCarrot()
	{
		for(int i=0; i<carrotArray.Length; i++)
		{
			isTouchCorrot[i] = false;
		}
	}
	
	void CarrotAnimaitionScale(int number)
	{
		carrotArray[number].animation.Play("carrot_scale_01");
	}
	
	void CarrotAnimaitionMove01(int number)
	{
		
		string aniString;
		
		// Clip names use the 1-based number padded to two digits: number 0 gives
		// 01_carrot_move_01, and number 10 gives 11_carrot_move_01.
		if(number < 9)
		{
			aniString = "0"+(number+1)+"_carrot_move_01";
		}else{
			aniString = ""+(number+1)+"_carrot_move_01";
		}
		
		Debug.Log("aniString aniString :"+aniString);
		carrotArray[number].animation.Play(aniString);
		
		// Random.Range(0, 3) yields 0 to 2, so successSound needs three entries.
		int tempNumber = Random.Range(0, 3);
		successSound[tempNumber].SetActive(true);
		
		tempSelectNum[gameCount] = selectIndex;
		bGameAnimation01Delay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void CarrotAnimaitionMove02(int number)
	{
		string aniString;
		
		if(number < 9)
		{
			aniString = "0"+(number+1)+"_carrot_move_02";
			carrotArray[number].animation.Play(aniString);
		}else{
			aniString = ""+(number+1)+"_carrot_move_02";
			carrotArray[number].animation.Play(aniString);
		}
		
		appearEvent.SetActive(false);
	}
	
	void gameEndAction() {
		Debug.Log("gameEndAction gameEndAction");
		endAction.SetActive(true);
	}
	
	void SuccessAction(bool successBool)
	{
		suceessGetSound.SetActive(successBool);
		successFxParticle.SetActive(successBool);
	}
	
	void AnimationStop()
	{
		for(int i=0; i<carrotArray.Length; i++)
		{
			carrotArray[i].animation.Stop();
		}
	}
	
	void WaitAcitive(bool waitBool)
	{
		int tempNumber = Random.Range(0, 2);
		waitSound[tempNumber].SetActive(waitBool);
	}
	
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bGameStartDelay)
			{
				bGameStartDelay = false;
				yield return new WaitForSeconds(0.5f);
				
				isTouchEnable = true;
				
			}else if(bGameAnimation01Delay){
				// The success sequence lasts 4.5 s: appearEvent02 at 0.5 s, the effect destroyed
				// at 1.5 s, the second move clip at 3 s, the 2D carrot and success feedback at 4
				// s, and the feedback turned off at 4.5 s.
				bGameAnimation01Delay = false;
				yield return new WaitForSeconds(0.5f);
				
				appearEvent02.SetActive(true);
				yield return new WaitForSeconds(1.0f);
				target.SetActive(false);
				Destroy(target);
				
				yield return new WaitForSeconds(1.5f);
				
				CarrotAnimaitionMove02(selectIndex-1);
				
				yield return new WaitForSeconds(1.0f);
				
				carrot2DArray[gameCount].SetActive(true);
				
				
				gameCount++;
				SuccessAction(true);
				
				yield return new WaitForSeconds(0.5f);
				
				SuccessAction(false);
				
				// The fifth round disables touch and restarts TimeCheck with bGameEndDelay set so
				// that the ending runs.
				if(gameCount == 5)
				{
					AnimationStop();
					isTouchEnable = false;
					bGameEndDelay = true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
					
				}else{
					isTouchEnable = true;
				}
				
				appearEvent02.SetActive(false);
				
			}else if(bGameEndDelay){
				bGameEndDelay = false;
				yield return new WaitForSeconds(0.1f);
				
				gameEndAction();
				
				yield return new WaitForSeconds(2.5f);
				
				// Hides the five recorded carrots 2.6 s after the ending begins.
				for(int i=0; i<5; i++)
				{
					carrotArray[tempSelectNum[i]-1].SetActive(false);
				}
			}else if(bWaitAction){
				bWaitAction = false;
				WaitAcitive(true);
			}
			
			yield return null;
		}
		
	}
}
