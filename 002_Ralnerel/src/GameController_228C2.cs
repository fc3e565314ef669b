/*
 * Drives a hub scene with three mini-games, indexed 0 to 2. Touching an entry object moves
 * ActionCam to that game's viewpoint and opens its start dialog; in gadget-select mode a touch
 * must match the chosen index. Each game reports back through CompleteAction, which marks its
 * flag, returns the camera and shows the touch effects of games not yet cleared again.
 * Dialog_Complete opens once all three are done. A shared timer, started and stopped around these
 * steps, shows a random wait dialog each time waitTime passes without progress.
 */
using UnityEngine;
using System.Collections;

public class GameController_228C2 : myTouchController {

	public Camera ActionCam;
	public Transform Origin_ActionCamPos;
	public GameObject[] SpyGagetControllers;

	private bool isClearSpray;
	private bool isClearGlass;
	private bool isClearMagn;
	private int selectedIndex;
	private Vector3 Pos_CameraOrigin;
	private Quaternion Quat_CameraOrigin;
	public Transform[] Pos_FindGame_Cam;
	public GameObject[] Eff_touch;
	public Vector3 Pos_UIitemOrigin;
	public GameObject UI_itemBack;
	public Transform Pos_itemBackSpawn;
	public GameObject[] Eff_itemTouch;
	public GameObject[] Dialog_StartGame;
	public GameObject[] Dialog_SelectItem;
	public GameObject Dialog_Complete;
	public GameObject[] Dialog_Wait;
	public AudioSource Snd_SelectMode;
	public AudioSource Snd_Currect;
	public AudioSource Snd_TouchFail;
	public GameObject[] Eff_Click;
	public GameObject[] Eff_GagetClick;

	private bool isStop = true;
	private bool isGagetSelectMode;
	private float stime;
	public float waitTime;

	void timerStart()
	{
		stime = 0.0F;
		isStop = false;
	}

	void timerStop()
	{
		isStop = true;
		stime = 0.0F;
	}
	// Use this for initialization
	void Start () {
		Pos_CameraOrigin = ActionCam.transform.position;
		Quat_CameraOrigin = ActionCam.transform.rotation;
		Pos_UIitemOrigin = UI_itemBack.transform.position;
	}
	
	/// <summary>
	/// While the timer runs, stime counts up and every waitTime seconds Dialog_Wait[0] or
	/// Dialog_Wait[1] is shown; the int overload of Random.Range excludes its upper bound, so index
	/// 2 is never picked.
	/// </summary>
	public override void update () {
		if(!isStop)
		{
			int dialogIndex = 0;
			stime += Time.deltaTime;
			if (stime >= waitTime) {
				dialogIndex = Random.Range (0, 2);
				Dialog_Wait[dialogIndex].SetActive(true);
				stime = 0.0F;
			}
		}



	}

	void touchEffEnable()
	{
		for(int i = 0; i < Eff_touch.Length; i++)
		{
			Eff_touch[i].SetActive(true);
		}
		timerStart();
	}

	void touchEffDiable()
	{
		for(int i = 0; i < Eff_touch.Length; i++)
		{
			Eff_touch[i].SetActive(false);
		}
	}
	public override void touchRelease(GameObject touchTarget)
	{
		if(touchTarget != null)
		{

			if(isGagetSelectMode)
			{
				// The index is the number before the first underscore of the touched name, e.g.
				// "1_Item" gives 1; a name without a leading number makes int.Parse throw.
				int TouchIndex = int.Parse(touchTarget.name.Split(new char[]{'_'})[0]);
				if(TouchIndex == selectedIndex)
				{
					for(int i = 0; i < Eff_itemTouch.Length; i++)
					{
						Eff_itemTouch[i].SetActive(false);
					}
					Snd_Currect.Play();
					timerStop();
					Dialog_SelectItem[TouchIndex].SetActive(true);
					Eff_GagetClick[TouchIndex].SetActive(true);
				}else
				{
					// A wrong pick hides only that item's effect and resets stime, so the wait
					// dialog is pushed back a full waitTime.
					Eff_itemTouch[TouchIndex].SetActive(false);
					Snd_TouchFail.Play();
					stime = 0.0F;
				}
			}else
			{
		
			timerStop();
			// Names not in the switch fall back to index 0.
			selectedIndex = ConvertNameToIndex(touchTarget.name);
			StartCoroutine(StartGame(selectedIndex));
			Eff_Click[selectedIndex].SetActive(true);
			touchTarget.SetActive(false);
			Snd_SelectMode.Play();
			}
		}
	}

	IEnumerator StartGame(int index)
	{
		touchEffDiable();
		yield return new WaitForSeconds(2.0F);
		iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position", Pos_FindGame_Cam[index].position, "time", 1.0F, "easetype", iTween.EaseType.easeInCubic));
		iTween.RotateTo(ActionCam.gameObject, iTween.Hash("rotation", Pos_FindGame_Cam[index], "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		// Only the game at index 2 switches the camera projection, half a second into the move;
		// returnActionCamOriginPos sets the same flag again on the way back.
		if(index == 2)
		{
			yield return new WaitForSeconds(0.5F);
			ActionCam.GetComponent<CameraProjectionChange>().ChangeProjection = true;
		}

		yield return new WaitForSeconds(1.0F);
		// Uses the field rather than index; both hold the same value when the coroutine is started
		// from touchRelease.
		Dialog_StartGame[selectedIndex].SetActive(true);

	}

	void GagetSelect()
	{
		timerStart();
		iTween.MoveTo(UI_itemBack, iTween.Hash("position", Pos_itemBackSpawn, "time", 1.0F, "easetype", iTween.EaseType.easeInCubic));
		isGagetSelectMode = true;
		for(int i = 0; i < Eff_itemTouch.Length; i++)
		{
			Eff_itemTouch[i].SetActive(true);
		}
	}

	void GagetPlay()
	{
		StartCoroutine("GagetSelectScheduler");
	}

	IEnumerator GagetSelectScheduler()
	{
		iTween.MoveTo(UI_itemBack, iTween.Hash("position", Pos_UIitemOrigin, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		// Waits out the half-second slide back plus a margin before enabling the gadget controller
		// for the chosen game.
		yield return new WaitForSeconds(1.0F);
		//gaget visible!!
		SpyGagetControllers[selectedIndex].SetActive(true);
	}

	IEnumerator returnActionCamOriginPos(int index)
	{
		iTween.MoveTo(ActionCam.gameObject, iTween.Hash("position", Pos_CameraOrigin, "time", 1F, "easetype", iTween.EaseType.easeOutQuad));
		iTween.RotateTo(ActionCam.gameObject, iTween.Hash("rotation", Origin_ActionCamPos, "time", 0.5F, "easetype", iTween.EaseType.easeOutQuad));
		if(index == 2)
		{
			ActionCam.GetComponent<CameraProjectionChange>().ChangeProjection = true;
		}
		yield return new WaitForSeconds(1.0F);

		// Eff_touch slots follow CompleteAction's indexes: 0 glass, 1 spray, 2 magn.
		if(!isClearGlass)
			Eff_touch[0].SetActive(true);
		if(!isClearSpray)
			Eff_touch[1].SetActive(true);
		if(!isClearMagn)
			Eff_touch[2].SetActive(true);

		if(isClearMagn && isClearSpray && isClearGlass)
		{
			Dialog_Complete.SetActive(true);
		}
	}

	public void CompleteAction(int index)
	{
		// An index outside 0 to 2 sets no flag but still returns the camera and leaves
		// gadget-select mode.
		if(index == 0)
		{
			isClearGlass = true;
		}else if(index == 1)
		{
			isClearSpray = true;
		}else if(index == 2)
		{
			isClearMagn = true;
		}

		StartCoroutine(returnActionCamOriginPos(index));
		isGagetSelectMode = false;
	}

	int ConvertNameToIndex(string name)
	{
		switch(name)
		{
		case "Touch_EnterFindButton":
			return 0;
		case "Touch_EnterFootPrint":
			return 1;
		case "Touch_EnterFindFloccus":
			return 2;
		}
		return 0;
	}
}
