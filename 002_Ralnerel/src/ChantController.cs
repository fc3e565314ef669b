/*
 * Runs the chant scene. On enable it resets the character scale and every stone and flower group,
 * then shows the group and dialog picked by mode and isBigMode. After 30 seconds it hands control
 * back to GameManager_e103W1.GoToPath, which turns this object off again. While the object is
 * enabled, each frame replays the big or small dialog on a timer. Each left click spawns a
 * short-lived touch effect and tweens the character's scale one step toward MaxScaleVal or
 * MinScaleVal, wrapping back to normal size after step clicks.
 */
using UnityEngine;
using System.Collections;

public class ChantController : MonoBehaviour
{
	private readonly int MODE_STONE = 0;
	private readonly int MODE_FLOWER = 1;
	private readonly int MODE_RAINBOW = 2;

	public GameManager_e103W1 gameManager; 
	public int mode;

	public bool isBigMode;

	public float MaxScaleVal = 6;
	public float MinScaleVal = 0.3f;

	public GameObject Character;

	public GameObject[] Big_Stones;
	public GameObject[] Small_Stones;

	public GameObject[] Big_Flowers;
	public GameObject[] Small_Flowers;

	public GameObject Dialog_LoopAction;
	public GameObject Dialog_Big;
	public GameObject Dialog_Small;

	public float step = 4;
	public int touchCount = 0;
	public iTween.EaseType easeType;



	private void OnEnable()
	{
		Debug.Log("mode : "+mode);
		// The reset runs first so that groups left on by the previous mode are off before the
		// current ones are turned on.
		initState();
		
		if (isBigMode) {
			
			// Only modes 0 and 1 have object groups. Mode 2 or any other value turns none on, but
			// the dialog is still shown.
			switch (mode) {
				
				case 0:
					ObjsActivator(Big_Stones);
					break;
				case 1:
					ObjsActivator(Big_Flowers);
					break;
			}
			
			Dialog_Big.SetActive(true);
		} 
		else {
			
			switch (mode) {
			case 0:
				ObjsActivator(Small_Stones);
				break;
			case 1:
				ObjsActivator(Small_Flowers);
				break;
		}
		
			Dialog_Small.SetActive(true);
		}

		// Unity stops this coroutine if the object is disabled first, so GoToPath only fires when
		// the full 30 seconds pass while the object is enabled.
		StartCoroutine(WaitAfterChangeMode(30));

	}

	//initial State
	private void initState(){
		ObjsDeActivator(Big_Stones);
		ObjsDeActivator(Small_Stones);
		ObjsDeActivator(Big_Flowers);
		ObjsDeActivator(Small_Flowers);
		Character.transform.localScale = new Vector3(1,1,1);
		touchCount = 0;

		Dialog_LoopAction.SetActive(true);
	}

	//Activate Object
	private void ObjsActivator(GameObject[] objs){

		foreach (var item in objs) {
			
			item.SetActive(true);
			
		}

	}

	//deActivate Object
	private void ObjsDeActivator(GameObject[] objs){
		
		foreach (var item in objs) {
			
			item.SetActive(false);
			
		}
		
	}

	//wait After Character's actionMaded
	IEnumerator WaitAfterChangeMode(float delay){

		yield return new WaitForSeconds(delay);

		gameManager.GoToPath ();

	}

	public float SpeechCicleTime = 4.5f;
	private float curTime = 0;

	public GameObject Touch_touchEff;

	//Update Method : when mouse clicked, action to character
	void Update(){


		curTime += Time.deltaTime;

		Debug.Log("time :"+curTime);
		// Every SpeechCicleTime seconds (4.5 by default) curTime wraps to 0 and the dialog for the
		// current size is set active again.
		if(curTime >= SpeechCicleTime){
			
			curTime = 0;

			if (isBigMode) {

				Dialog_Big.SetActive(true);

			} else {

				Dialog_Small.SetActive(true);
				
			}


		}


		if (Input.GetMouseButtonDown(0))
		{

			// The effect spawns at the ray origin, which lies on the main camera's near plane
			// under the cursor. Parenting it to the camera keeps it in view, and it is destroyed
			// after one second.
			Ray clickRay = Camera.main.ScreenPointToRay(Input.mousePosition);

			//press Effect
		
			GameObject touchEff =  Instantiate(Touch_touchEff, clickRay.origin, Quaternion.identity) as GameObject;
			touchEff.transform.parent = Camera.main.gameObject.transform;
			Destroy(touchEff,1);



			

			touchCount ++;
			// Clicks count 1 to step and then wrap. With step 4 the fifth click resets the count
			// to 0 and the character returns to scale 1.
			if(touchCount > step){
				
				touchCount = 0;
			
			}

			float val;

			if(touchCount == 0){

				val = 1f;

			}else{

				// Big mode grows linearly to MaxScaleVal: with 6 and step 4, clicks give 1.5, 3,
				// 4.5 and 6. Small mode shrinks from 1 to MinScaleVal: with 0.3 they give 0.825,
				// 0.65, 0.475 and 0.3.
				if(isBigMode){
				
					val = (MaxScaleVal / step)*touchCount;
				
				}else{
					
					val = 1f - ((1f-MinScaleVal) / step)*touchCount;
				
				}
				

			}

		
			
			// Each click starts a one-second tween named myScale toward val on all three axes.
			// iTween calls reactionSoundPlay on this object when the tween starts.
			iTween.ScaleTo(Character
			               ,iTween.Hash("name","myScale"
			             ,"x",val
			             ,"y",val
			             ,"z",val
			             ,"time",1f
			             ,"looptype",iTween.LoopType.none
			             ,"easetype",easeType
			             ,"onstart","reactionSoundPlay"
			             ,"onstarttarget",gameObject
			               )

			               );

			Debug.Log ("Count : " + touchCount);


		}
	}



}
