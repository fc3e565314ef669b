/*
 * Runs a jump mini-game. Start puts both characters' Animators into their loop and sends the first
 * of six trees toward Pos_TreeEndPos. Each finished tree move calls SpawnTree again, until
 * gameCount reaches 6 and the end cut scene appears. A mouse release starts both jump coroutines.
 * Anything entering this object's trigger is stopped, reparented under CompleteRoot, moved to the
 * slot for the current tree and then bobs there.
 */
using UnityEngine;
using System.Collections;

public class GameController_220C3J : MonoBehaviour {
	
	public Animator GameDroa;
	public Animator GameBoot;
	public GameObject[] Obj_Trees;
	public GameObject[] Obj_Frute;
	public Transform CompleteRoot;
	public Transform[] Pos_CompletePos;
	public Transform Pos_TreeEndPos;
	
	private int gameCount;
	
	public AudioSource Snd_Jump;
	public AudioSource Snd_Gotch;
	public AudioSource Snd_Follow;
	
	private bool isJump;
	
	public GameObject EndCutScene;
	
	public GameObject Eff_GuidHand;
	
	// Use this for initialization
	void Start () {
		StartRun();
		SpawnTree();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0) && !isJump)
		{	
			// Coroutines are started by name, and isJump blocks a new tap until PritevioJump finishes.
			StartCoroutine("PritevioJump");
			StartCoroutine("BootJump");
		}
			
	}
	
	void StartRun()
	{
		GameDroa.SetFloat("LoopActionType", 87.0f);
        GameDroa.SetBool("LoopAction", true);
		
		
		
		GameBoot.SetFloat("LoopActionType", 60.0f);
        GameBoot.SetBool("LoopAction", true);
	}
	
	
	IEnumerator PritevioJump()
	{
		isJump = true;
		Snd_Jump.Play();
		//PritevioJump
		
		
		iTween.Stop(GameDroa.gameObject);
		
	 	// iTween.Stop above cancels any earlier tween so a new jump doesn't mix with the old one.
	 	// The character rises to y 0.9 in 0.3 s with easeOut, then falls back to y 0 with easeIn.
	 	iTween.MoveTo(GameDroa.gameObject, iTween.Hash("y", 0.9f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(GameDroa.gameObject, iTween.Hash("y", 0, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
		
		// The two waits total 0.4 s, so isJump clears 0.1 s after the fall ends, 0.7 s after the
		// tap.
		yield return new WaitForSeconds(0.1f);
		
		
		yield return new WaitForSeconds(0.3f);
		isJump = false;
	}
	
	IEnumerator BootJump()
	{
		//BootJump
		iTween.Stop(GameBoot.gameObject);
		
		// The 0.1 s delay makes Boot jump just after Pritevio.
		iTween.MoveTo(GameBoot.gameObject, iTween.Hash("y", 0.9f, "time", 0.3f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
		// 0.4 s covers the 0.1 s delay plus the 0.3 s rise, so Boot starts falling 0.1 s after
		// Pritevio does.
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo(GameBoot.gameObject, iTween.Hash("y", 0, "time", 0.3f, "delay", 0.0f, "easeType", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none));
		
		yield return new WaitForSeconds(0.1f);
	}
	
	void SpawnTree(){
		if(gameCount < 6)
		{
			iTween.MoveTo(Obj_Trees[gameCount], iTween.Hash("x", Pos_TreeEndPos.position.x, "Speed", 1.7f, "delay", 0f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "SpawnTree", "oncompletetarget", this.gameObject));
		
			// gameCount is incremented after the send, so while a tree moves it equals that tree's
			// index + 1. OnTriggerEnter and patrollMove depend on this through gameCount-1.
			gameCount++;
		}
		else 
		{
			Debug.Log("GameOveer");
			
			EndCutScene.SetActive(true);
		}
		
	}
	
	void OnTriggerEnter(Collider coll)
	{
		//튕기고 이동한다. 
		iTween.Stop(coll.gameObject);
	
		if(Eff_GuidHand.activeSelf)  Eff_GuidHand.SetActive(false);
		
		
		coll.collider.enabled = false;
		coll.gameObject.rigidbody.useGravity = false;
		coll.transform.parent = CompleteRoot;
		
		// Example: during the third tree gameCount is 3, so the object goes to Pos_CompletePos[2].
		// Its collider and gravity were turned off first, so it neither falls nor triggers again
		// while moving.
		iTween.MoveTo(coll.gameObject, iTween.Hash("position", Pos_CompletePos[gameCount-1], "time", 0.5f, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "patrollMove", "oncompletetarget", this.gameObject, "oncompleteparams", coll.gameObject));

		Snd_Gotch.Play();
	}
	
	
	void patrollMove(GameObject obj)
	{
		
		Snd_Follow.Play();
		// pingPong keeps it bobbing between where the move ended and 0.1 above the slot's height.
		iTween.MoveTo(obj, iTween.Hash("y", Pos_CompletePos[gameCount-1].position.y + 0.1f, "time", 0.5f, "easeType", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.pingPong));
	}
}
