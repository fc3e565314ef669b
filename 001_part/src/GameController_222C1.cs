/*
 * Runs the bee round. While touch listening is on and the bee is below maxY, a click starts an
 * iTween jump of jumpDistance, at most once per delayTime. While ply mode is on and no jump is
 * active, the bee sinks at downSpeed, clamped at minY. Reaching minY, or limitYpos catching the
 * bee above maxY, shows a random fail dialog once per jump. TriggerListener handles a flower touch
 * and flies an effect to the next hive cell; when that tween ends, PlayHiveEffect fills the cell
 * and advances completeCount, and End runs once every success dialog is used.
 */
using UnityEngine;

[System.Serializable]
public class GameController_222C1 : MonoBehaviour {

	public GameObject bee;
	public bool isTouchListener;
	
	public GameObject[] getEffect;
	
	public GameObject[] hiveCell;
	public GameObject[] hiveEffect;
	
	public GameObject[] successDialog;
	public WaitingMessage waitMessage;
	
	public GameObject stopMap;
	public GameObject endScene;
	
	public GameObject[] failDialog;
	
	
	private float minY=0.2f;
	private float maxY=1.3f;
	
	private bool isJumpMode;
	private bool isPlyMode;
	
	private float downSpeed=0.25f;
	private float jumpDistance=0.35f;
	
	private int completeCount=0;
	private bool isEnding=false;
	
	public GameObject plySound;
	public GameObject effect01Sound;
	public GameObject effect02Sound;
	public GameObject jumpSound;
	public GameObject successSound;
	
	public GameObject gotoEndPosition;
	
	private float delayTime=0.3f;
	private float touchTime=0.0f;
	
	private bool isPlayFailDialog=true;
	
	// Use this for initialization
	public void Start () {
		DisableJumpMode();
		DisablePlyMode();
	}
	
	// Update is called once per frame
	public void Update () {
		// Start turns ply mode off, so the bee does not sink until EnablePlyMode is called.
		bool isBeeOnGround = isPlyMode == true;
		
		if (isTouchListener && Input.GetMouseButtonDown(0)) 
			if(bee.transform.position.y<maxY)
			{
				// With delayTime 0.3, clicks at 1.0 and 1.2 seconds give one jump, and a click at
				// 1.3 seconds gives a second.
				if(Time.time-touchTime>=delayTime)
				{
					touchTime=Time.time;
					BeeJump();
				}
			}
		
		if (isBeeOnGround == true && isJumpMode == false)
			BeeDown();
	}
	
	public void TriggerListener (Transform targetFlower)
	{
		if(targetFlower.gameObject.name=="flower(Clone)" && isEnding==false)
		{
			// completeCount indexes successDialog, hiveCell and hiveEffect together, so each array
			// needs at least successDialog.Length entries; the flower's SphereCollider is then
			// disabled so it cannot trigger again.
			successDialog[completeCount].SetActive(true);
			((SphereCollider)targetFlower.gameObject.GetComponent(typeof(SphereCollider))).enabled=false;
			
			
			GameObject getEffectIns_01=(GameObject)Instantiate(getEffect[0],new Vector3(targetFlower.position.x-0.1f,targetFlower.position.y+1f,targetFlower.position.z),Quaternion.identity);
			
			// PlayHiveEffect runs on this object when the one-second tween ends; the 1.1 second
			// Destroy below keeps the effect alive just past that.
			iTween.MoveTo(getEffectIns_01.gameObject, iTween.Hash("position",hiveCell[completeCount].gameObject.transform.position, "time",1f, "delay",0f, "islocal",false,"easeType",iTween.EaseType.easeOutCirc,"oncomplete","PlayHiveEffect","oncompletetarget",this.gameObject));
			
			
			GameObject getEffectIns_02=(GameObject)Instantiate(getEffect[1],new Vector3(targetFlower.position.x-0.25f,targetFlower.position.y+1.3f,targetFlower.position.z),getEffect[1].transform.rotation);
			getEffectIns_02.SetActive(true);
			
			successSound.SetActive(true);
			effect01Sound.SetActive(true);
			effect02Sound.SetActive(true);
			
			ZoomInOut_222C1 zoom=(ZoomInOut_222C1)targetFlower.gameObject.GetComponent(typeof(ZoomInOut_222C1));
			// The flower must carry ZoomInOut_222C1, or zoom is null.
			zoom.Action();
			
			Destroy(getEffectIns_01,1.1f);
			Destroy(getEffectIns_02,1.1f);
		}
	}

	public void PlayHiveEffect ()
	{
		// Tweens that finish after End are ignored, so completeCount stops advancing.
		if(isEnding==true)
			return;
		
		hiveCell[completeCount].SetActive(true);
		hiveEffect[completeCount].SetActive(true);
		
		completeCount+=1;
		
		// With three success dialogs, the third call makes completeCount 3 and ends the round.
		if(completeCount>=successDialog.Length)
			End();
	}
	
	public void BeeJump ()
	{
		bool isBeeJump=isJumpMode==true;
		
		// Stopping the running tween makes the new jump start from the current height, so rapid
		// taps stack height.
		if(isBeeJump==true)
			iTween.Stop(bee.gameObject);
		
		// Re-arms the fail dialog so it can show once per jump.
		isPlayFailDialog=true;
		
		EnableJumpMode();
		iTween.MoveBy(bee.gameObject, iTween.Hash("y",jumpDistance, "time",0.3f, "delay",0f, "islocal",false,"easeType",iTween.EaseType.easeOutCirc,"oncomplete","EndJump","oncompletetarget",this.gameObject));
		
		jumpSound.SetActive(true);
		waitMessage.WaitingRestart();
	}
	
	public void EndJump ()
	{
		DisableJumpMode();
	}
	
	public void BeeDown ()
	{
		Vector3 beePosition=bee.transform.position;
		// Scaled by frame time: 0.25 units per second, about 0.005 per frame at 50 fps.
		beePosition.y=bee.transform.position.y-(downSpeed*Time.deltaTime);
		bee.transform.position=beePosition;
		
		if(bee.transform.position.y<minY)
		{
			beePosition=bee.transform.position;
			beePosition.y=minY;
			bee.transform.position=beePosition;
			
			PlayFailDialog();
		}
	}
	
	/// <summary>
	/// Update only blocks new jumps at or above maxY; this method clamps a bee that has already
	/// passed it and stops the jump.
	/// </summary>
	public void limitYpos ()
	{
		if(bee.transform.position.y>maxY)
		{
			iTween.Stop(bee.gameObject);
			Vector3 beePosition=bee.transform.position;
			beePosition.y=maxY;
			bee.transform.position=beePosition;
			
			EndJump();
			
			PlayFailDialog();
		}
	}
	
	public void PlayFailDialog ()
	{
		if(isPlayFailDialog==true)
		{
			failDialog[Random.Range(0,failDialog.Length)].SetActive(true);
			isPlayFailDialog=false;
		}
	}
	
	public void End ()
	{
		// Set first so that later TriggerListener and PlayHiveEffect calls do nothing.
		isEnding=true;
		
		DisablePlyMode();
		stopMap.SetActive(true);
		DisableTouchListener();
		
		gotoEndPosition.SetActive(true);
		
		endScene.SetActive(true);
	}
	
	public void DisableJumpMode ()
	{
		isJumpMode=false;
	}

	public void EnableJumpMode ()
	{
		isJumpMode=true;
	}

	public void DisablePlyMode ()
	{
		isPlyMode=false;
	}

	public void EnablePlyMode ()
	{
		isPlyMode=true;
	}

	public void DisableTouchListener ()
	{
		isTouchListener=false;
	}

	public void EnableTouchListener ()
	{
		isTouchListener=true;
	}
}
