/*
 * Runs the flower-picking step: tapped objects are sorted by the first part of their name into
 * npc, wither and bloom. Seven bloom flowers are collected one at a time into basket slots. The
 * shared isBloomFlowerAction flag blocks new taps while any reaction plays. An idle timer, run
 * from update and paused during reactions, shows Dialog_Wait every waitTime seconds. After the
 * seventh flower, the basket and camera move on, DecoSelectController is activated and this object
 * turns itself off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlowerSelectController_229C1 : ZDragController
{
	
	public GameObject[] Dialog_Success_FindFlower;
	
	public GameObject Dialog_Fail_Buga;
	public GameObject Dialog_Fail_wihder;
	
	public GameObject[] Eff_TouchSuccess;
	
	public Transform Pos_FindFlowerAction;
	
	public Transform[] Pos_FlowerInBasket;
	
	private bool isBloomFlowerAction;
	
	private int SuccessCount;
	
	public Transform Pos_BasketClear;
	
	public GameObject Obj_Basket;
	
	public GameObject ActionCam;
	public Transform Pos_NextActionCam;
	public GameObject DecoSelectController;
	
	//sounds
	public AudioSource Snd_Success;
	public AudioSource Snd_Fail;
	public AudioSource Snd_Appear;
	public AudioSource Snd_EffSnd;
	
	public GameObject Eff_Clear;
	
	public AudioSource Snd_BugSilly;
	public AudioSource Snd_BugFlowerEvent;
	
	private bool isTouchEnable = false;
	
	/// <summary>
	/// isStop starts false, so the idle timer already counts before gameStart. gameStart resets it
	/// to zero.
	/// </summary>
	private bool isStop=false;
	[SerializeField]
	private float stime=0;
	public float waitTime=30;
	public GameObject Dialog_Wait;
	
	private static Dictionary<string, int> bmi = new Dictionary<string, int> { 
		{"ui/UI_3Index_ending", 193}
		, {"ui/3_Index_complete", 196}
		, {"ui/3_Index_fail", 198}
		, {"ui/3_Index_waiter", 199}
	}; 
	
	void timerStart()
	{
		stime = 0;
		isStop= false;
	}
	
	void timerStop()
	{
		isStop = true;
		stime=0;
	}
	
	void Start()
	{
		isTouchEnable = false;
	}
	void gameStart()
	{
		isTouchEnable =true;
		
		timerStart();
	}
	
	/// <summary>
	/// Adds frame time while running. Each time stime reaches waitTime (30 s by default)
	/// Dialog_Wait shows and the count restarts, so the prompt repeats every 30 idle seconds.
	/// </summary>
	public override void update(){
		if(!isStop)
		{
			stime += Time.deltaTime;
			if(stime>=waitTime)
			{
				Dialog_Wait.SetActive(true);
				stime=0;
			}
		}
	}
	
	public override void touchBegan(GameObject beganTarget)
	{
		
		if(beganTarget != null && isTouchEnable)
		{
			// The fourth '_' part of the name is a 1-based effect number. For example,
			// "bloom_a_b_2" uses Eff_TouchSuccess[1]. Every tappable object needs at least four
			// parts or this throws.
			int index = int.Parse(beganTarget.name.Split('_')[3]);
			// SuccessCount<=6 stops all reactions once the seventh flower has been collected.
			if(!isBloomFlowerAction && SuccessCount<=6)
			{
				// The template effect is cloned at its own position, so repeated taps each get a
				// fresh effect.
				GameObject Eff = Instantiate(Eff_TouchSuccess[index-1]) as GameObject;
				Eff.transform.position =Eff_TouchSuccess[index-1].transform.position;
				Eff.SetActive(true);
			}
			switch(beganTarget.name.Split('_')[0])
			{
			case "npc":
				if(!isBloomFlowerAction && SuccessCount<=6)
				{
					timerStop();
					Animator anBuga = beganTarget.GetComponent<Animator>();
					
					Snd_Fail.Play();
					StartCoroutine(BugaAction(anBuga));
				}
				
				break;
			case "wither":
				if(!isBloomFlowerAction && SuccessCount<=6)
				{
					timerStop();
					StartCoroutine(ShakeitFlowerHead(beganTarget));
					Dialog_Fail_wihder.SetActive(true);
					Snd_Fail.Play();
				}
				break;
			case "bloom":
				if(!isBloomFlowerAction && SuccessCount<=6)
				{
					// The collider is disabled at once so the same flower cannot be tapped and
					// collected twice.
					beganTarget.collider.enabled = false;
					timerStop();
					StartCoroutine(BloomFlowerAction(beganTarget));
					
					// Random.Range with ints excludes the upper bound, so any of the success
					// dialogs can be picked.
					int successrandom = UnityEngine.Random.Range(0,Dialog_Success_FindFlower.Length);
					Dialog_Success_FindFlower[successrandom].SetActive(true);
					Snd_Success.Play();
				}
				
				break;
			}
		}
		
	}
	
	
	IEnumerator ShakeitFlowerHead(GameObject target)
	{
		isBloomFlowerAction = true;
		// Rocks the flower head about x = 270 degrees. It swings between 268 and 274 in a
		// ping-pong loop for one second, then iTween.Stop ends the loop and it eases back to 270.
		Vector3 OriginRot = new Vector3(target.transform.rotation.x,target.transform.rotation.y,target.transform.rotation.z);
		
		iTween.RotateTo(target,iTween.Hash("x",268,"time",0.1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.05f);
		
		iTween.RotateTo(target,iTween.Hash("x",274,"time",0.1f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		
		yield return new WaitForSeconds(1.0f);
		
		iTween.Stop(target);
		
		iTween.RotateTo(target,iTween.Hash("x",270,"time",0.5f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.none));
		
		
		yield return new WaitForSeconds(1.0f);
		isBloomFlowerAction = false;
		
		timerStart();
		
	}
	
	IEnumerator BugaAction(Animator bugaAction)
	{
		// Plays the npc's fail animation through the Animator parameters, then shows the fail
		// dialog and restarts the idle timer.
		isBloomFlowerAction = true;
		bugaAction.SetBool("LoopAction",false);
		bugaAction.SetFloat("ActionType",3);
		bugaAction.SetBool("Action",true);
		
		yield return new WaitForSeconds(1.5f);
		Snd_BugFlowerEvent.Play();
		
		bugaAction.SetBool("Action",false);
		bugaAction.SetFloat("LoopActionType",1);
		
		yield return new WaitForSeconds(0.5f);
		yield return new WaitForSeconds(0.5f);
		Snd_BugSilly.Play();
		yield return new WaitForSeconds(0.5f);
		Dialog_Fail_Buga.SetActive(true);
		
		isBloomFlowerAction = false;
		
		timerStart();
	}
	
	IEnumerator BloomFlowerAction(GameObject target)
	{
		isBloomFlowerAction = true;
		iTween.MoveTo(target,iTween.Hash("position",Pos_FindFlowerAction,"time",0.5f,"easetype",iTween.EaseType.easeInBack));
		iTween.RotateTo(target,iTween.Hash("rotation",Pos_FindFlowerAction,"time",0.5f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(1.0f);
		
		// The basket slot is chosen by SuccessCount before it is incremented. The first flower
		// goes to slot 0 and the seventh to slot 6, so Pos_FlowerInBasket needs seven entries. The
		// slot Transform also supplies rotation and scale.
		iTween.MoveTo(target,iTween.Hash("position",Pos_FlowerInBasket[SuccessCount],"time",1.0f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(target,iTween.Hash("rotation",Pos_FlowerInBasket[SuccessCount],"time",1.0f,"easetype",iTween.EaseType.linear));
		
		iTween.ScaleTo(target,iTween.Hash("scale",Pos_FlowerInBasket[SuccessCount],"time",1.0f,"easetype",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(1.0f);
		// Parenting to the basket makes the flower travel with it during the clear animation.
		target.transform.parent = Obj_Basket.transform;
		SuccessCount++;
		//Clear Game
		if(SuccessCount>=7)
		{
			yield return new WaitForSeconds(1.0f);
			Snd_Appear.Play();
			iTween.MoveTo(Obj_Basket,iTween.Hash("position",Pos_BasketClear,"time",1.0f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(Obj_Basket,iTween.Hash("rotation",Pos_BasketClear,"time",1.0f,"easetype",iTween.EaseType.linear));
			
			yield return new WaitForSeconds(1.3f);
			Snd_EffSnd.Play();
			Eff_Clear.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(ActionCam,iTween.Hash("position",Pos_NextActionCam,"time",0.8f,"easetype",iTween.EaseType.linear));
			
			iTween.RotateTo(ActionCam,iTween.Hash("rotation",Pos_NextActionCam,"time",0.8f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(2.0f);
			DecoSelectController.SetActive(true);
			this.gameObject.SetActive(false);
			
		}else
		{
			isBloomFlowerAction = false;
		}
		timerStart();
		
	}
}
