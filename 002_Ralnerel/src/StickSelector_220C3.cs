/*
 * Pritevio's four sticks rise one after another, a tap flies the chosen one to a showcase point
 * while the other three drop away, and the camera then moves so Boot can pick. Taps arrive through
 * touchRelease, and each pick is written into the shared StateSender_220C3. After Boot's pick a
 * coroutine switches on the topping selector and turns this object off.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Stick picking: Pritevio picks a stick from 0-3, then the camera moves and Boot picks from 4-7.
/// </summary>
public class StickSelector_220C3 : myTouchController {

	public StateSender_220C3 stateSender;
	
	public GameObject MainCamera;
	
	public Transform BootCamera;
	
	public GameObject PritevioStickGroup;
	public GameObject BootSticGroup;
	
	public GameObject[] Pritevio_Sticks;
	public GameObject[] Boot_Sticks;
	
	
	public Transform PritevioStickSpawnPos;
	public Transform BootStickSpawnPos;
	
	public Transform PritevioSelectStickPos;
	public Transform BootSelectStickPos;
	
	public GameObject Dialog_Start;
	public GameObject Dialog_BootsStart;
	
	public GameObject[] Dialog_SelectedStick;


	public ToppingSelector_220C3 toppingSelector;
	
	private bool isBootsTurn;
	
	//사운드 추가
	public AudioSource Snd_StickPop;
	public AudioSource Snd_SelectStick;
	public AudioSource Snd_Tada;
	
	
	//이펙트 추가
	public GameObject Eff_Tada;
	
	void Start () {
		Dialog_Start.SetActive(true);
	}
	
	
	void PritevioStickSpawn()
	{
		Snd_StickPop.Play();
		for(int i = 0; i < 4; i++)
		{
			// i/10f staggers the sticks with delays of 0, 0.1, 0.2 and 0.3 s, so they pop up in
			// sequence to the spawn height.
			StickSpawnAction(Pritevio_Sticks[i], i/10f, PritevioStickSpawnPos.position.y);
		}
	}
	
	
	void bootTurn()
	{
		
		
		iTween.MoveTo(MainCamera, iTween.Hash("position", BootCamera.position, "time", 0.7f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		// Once set, isBootsTurn stays true; ExitSticks and DelayAfterREaction use it to switch to
		// Boot's handling.
		isBootsTurn = true;
		
	}
	
	void BootStickSpawn()
	{
		Snd_StickPop.Play();
		for(int i = 0; i < 4; i++)
		{
			StickSpawnAction(Boot_Sticks[i], i/10f, BootStickSpawnPos.position.y);
		}
	}
	
	
	void ExitSticks(int SelectedIndex, bool isBoot)
	{

		for(int i = 0; i < 4; i++)
		{
			if(!isBoot)
			{
				if(i != SelectedIndex)
				{
					iTween.MoveTo(Pritevio_Sticks[i], iTween.Hash("y", Pritevio_Sticks[i].transform.position.y - 0.3f, "time", 0.7f, "delay", 0, "easeType", iTween.EaseType.easeInBack, "looptype", iTween.LoopType.none));
				}
			}
			else 
			{
				// Boot's numbers run 4 to 7, so 4 is subtracted to compare with array positions.
				// For example, picking 6 keeps Boot_Sticks[2] and drops the other three by 0.3.
				if(i != SelectedIndex - 4)
				{
					iTween.MoveTo(Boot_Sticks[i], iTween.Hash("y", Boot_Sticks[i].transform.position.y - 0.3f, "time", 0.7f, "delay", 0, "easeType", iTween.EaseType.easeInBack, "looptype", iTween.LoopType.none));
				}
			}
		}
		
	}
	
	void StickSpawnAction(GameObject SelectedTarget, float delay, float targetPos)
	{
		
		Debug.Log("delayCount" + delay);
		iTween.MoveTo(SelectedTarget, iTween.Hash("y", targetPos, "time", 0.7f, "delay", delay, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none));
	}
	
	void SelectStickAction(GameObject Target, Vector3 pos)
	{
		// After the 1.5 s elastic move, oncomplete calls AfterSelected with the stick, so the
		// effect appears where it landed.
		iTween.MoveTo(Target, iTween.Hash("position", pos, "time", 1.5f, "easeType", iTween.EaseType.easeOutElastic, "looptype", iTween.LoopType.none, "oncomplete", "AfterSelected", "oncompleteTarget", this.gameObject, "oncompleteparams", Target));
	}
	
	void AfterSelected(GameObject stick)
	{
		Snd_Tada.Play();
		
		// A fresh copy of Eff_Tada is made for each pick and placed at the stick.
		GameObject tada = (Instantiate(Eff_Tada) as GameObject);
				tada.transform.position = stick.transform.position;
				tada.SetActive(true);
		
	}
	
	public override void touchRelease(GameObject touchTarget){
		if(touchTarget != null)
		{
			// The stick number is the third part of the name when split on '_'; 0-3 are Pritevio's and
			// 4 and up are Boot's.
			int stickNum = int.Parse(touchTarget.name.Split('_')[2]);
			
			Debug.Log("hahaha" + stickNum);
			
			//0번 ~ 3번까지는 pritevio
			if(stickNum < 4 ) 
			
			{
				//다른 Pritevio_Stick을 못누르게 처리를 해야됨.
				for(int i = 0; i < 4; i++)
				{
					// Disabling all four colliders stops a second Pritevio pick while the first
					// one plays out.
					Pritevio_Sticks[i].collider.enabled = false;
				}
				
				SelectStickAction(touchTarget, PritevioSelectStickPos.position);
				Dialog_BootsStart.SetActive(true);
				StartCoroutine(DelayAfterREaction(stickNum));
				stateSender.Pritevio_Stick = stickNum;
				
				Snd_SelectStick.Play();
				ExitSticks(stickNum, isBootsTurn);
				
			}
			
			else 
			{
				for(int i = 0; i < 4; i++)
				{
					Boot_Sticks[i].collider.enabled = false;
				}
				
				SelectStickAction(touchTarget, BootSelectStickPos.position);
				
				StartCoroutine(DelayAfterREaction(stickNum));
				stateSender.Boot_Stick = stickNum;
				
				Snd_SelectStick.Play();
				ExitSticks(stickNum, isBootsTurn);
			 
			}
		}
	}
	
	
	IEnumerator DelayAfterREaction(int index)
	{
		yield return new WaitForSeconds(1);
		// index is the stick number, so Dialog_SelectedStick needs an entry for each number from 0
		// to 7.
		Dialog_SelectedStick[index].SetActive(true);
		
		// Only Boot's pick moves the scene on: 6 s later the topping selector appears and this
		// selector deactivates itself.
		if(isBootsTurn)
		{
			yield return new WaitForSeconds(6);	
			toppingSelector.gameObject.SetActive(true);
			
			gameObject.SetActive(false);
		}
	}
	
}
