/*
 * Runs a rolling-pin minigame on top of the base touch controller's callbacks. While the pin is
 * dragged, it is clamped between two limit transforms in z and turned around x by drag direction.
 * Whenever the trigger counter's exit count reaches twice the current step number, the main dough
 * shrinks, a small dough appears and a clone flies along a named path. The tenth step clears the
 * game. An idle timer, which runs only after the pin is released, shows a wait dialog.
 */
using UnityEngine;
using System.Collections;

public class GameController_e205_w4 : myTouchController {

	public TriggerExitCounter triggerCounter;
	public GameObject mainDough;
	public float mainDoughScaleZ;
	public GameObject Origin_Dough;
	public GameObject[] Obj_smallDoughs;
	public GameObject StoredDoughs;
	public GameObject DragGameController;
	public GameObject RollingPin;
	public GameObject Dialog_Start;
	public GameObject Dialog_Wait;
	public GameObject Dialog_End;
	public GameObject Eff_GuideHand;
	public AudioSource Snd_DoughAppear;
	public AudioSource Snd_Clear;
	bool isClear=false;
	bool isTouch = false;
	float stime=0;
	public float waitTime;
	/// <summary>
	/// The next step number; a step fires when exitCount equals twice this, so at 2, 4, and so on
	/// up to 20 exits.
	/// </summary>
	int ActionCount =1;
	bool isStop = true;
	public Transform Limit_Top, Limit_Bottom;

	void timerStart()
	{
		if(!isTouch){
			stime = 0;
			isStop = false;
		}
	}

	void timerStop()
	{
		isStop = true;
		stime = 0;
	}

	/// <summary>
	/// isStop starts true, so the timer first runs after the pin's first release; each waitTime
	/// seconds of idling re-shows the wait dialog.
	/// </summary>
	public override void update () {
		if (!isStop) {
			stime += Time.deltaTime;
			if(stime >= waitTime)
			{
				Dialog_Wait.SetActive (true);
				stime = 0;
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		mainDoughScaleZ = mainDough.transform.localScale.z;
		Dialog_Start.SetActive (true);
	}

	public override void touchBegan(GameObject touchTarget) {
		if (touchTarget != null) {
			if(touchTarget.name.Equals("RollingPin"))
			{
				isBlockDragLeft = true;
				isBlockDragRight = true;
				Eff_GuideHand.SetActive(false);
				timerStop ();
				isTouch = true;
			}
		}
	}

	public override void touchRelease(GameObject touchTarget) {
		if (touchTarget != null) {
			if(touchTarget.name.Equals("RollingPin"))
			{
				isBlockDragLeft = false;
				isBlockDragRight = false;
				isTouch = false;
				timerStart ();
			}
		}
	}

	public override void drag(GameObject dragTarget) {
		if (dragTarget != null) {
			if(dragTarget.name.Equals("RollingPin"))
			{
				// Past either limit, the pin is snapped onto that limit's position, and no step or
				// rotation happens in that call.
				if(dragTarget.transform.position.z >= Limit_Top.position.z)
				{
					dragTarget.transform.position = new Vector3(Limit_Top.transform.position.x,Limit_Top.transform.position.y,Limit_Top.position.z);
				}else if(dragTarget.transform.position.z <= Limit_Bottom.position.z)
				{
					dragTarget.transform.position = new Vector3(Limit_Bottom.transform.position.x,Limit_Bottom.transform.position.y,Limit_Bottom.position.z);
				}else{


					// For example, with ActionCount 3 a step fires only at exitCount 6; isClear
					// blocks further steps after the tenth.
					if(triggerCounter.exitCount!=0&&triggerCounter.exitCount%2==0&&ActionCount == triggerCounter.exitCount/2 && !isClear)
					{
						Snd_DoughAppear.Play();
						// Each step takes 0.015 off the stored z scale, so ten steps remove 0.15
						// before the final scale to zero.
						mainDoughScaleZ -= 0.015f;
						iTween.ScaleTo(mainDough, iTween.Hash("z", mainDoughScaleZ, "speed", 0.3f, "easetype", iTween.EaseType.linear,"isLocal",true));
						Debug.Log(triggerCounter.exitCount/2);
						// Obj_smallDoughs and the paths P_Dough00 to P_Dough09 are indexed by step
						// minus one, so ten of each are needed.
						Obj_smallDoughs[ActionCount-1].SetActive(true);
						GameObject New_Dough = Instantiate(Origin_Dough) as GameObject;
						New_Dough.name = "SmallDough_"+(ActionCount-1).ToString();
						New_Dough.transform.parent = StoredDoughs.transform;
						New_Dough.SetActive(true);
						iTween.MoveTo(New_Dough,iTween.Hash("path",iTweenPath.GetPath("P_Dough0"+(ActionCount-1).ToString()),"speed",1f,"easetype",iTween.EaseType.linear));
						if(triggerCounter.exitCount/2>=10)
						{
							iTween.ScaleTo(mainDough, iTween.Hash("x", 0, "y", 0, "z", 0, "speed", 0.3f, "easetype", iTween.EaseType.linear,"isLocal",true));
							Snd_Clear.Play();
							Debug.Log("Clear");
							isClear = true;
							StartCoroutine(delayAfterChange());
							// Returning skips the rotation below for the clearing drag.
							return;

						}else{
							ActionCount++;
							Debug.Log("hm...");
						}
					}
						
						
					// isDirection values 3 and 4 from the base class turn the pin by -10 or +10
					// degrees around x per drag call; other values leave it as is.
					if (isDirection == 3) {
						dragTarget.transform.Rotate(-10,0,0);
						
					} else if (isDirection == 4) {
						dragTarget.transform.Rotate(10,0,0);
					}
				}
			}
		}
	}

	/// <summary>
	/// One second after clearing, the pin is hidden; a second later, the idle timer stops and the
	/// end dialog shows.
	/// </summary>
	IEnumerator delayAfterChange()
	{
		yield return new WaitForSeconds (1f);
		RollingPin.SetActive (false);
		yield return new WaitForSeconds (1f);
		timerStop ();
		Dialog_End.SetActive (true);
	}

}
