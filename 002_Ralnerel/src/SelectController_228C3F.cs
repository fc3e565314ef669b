/*
 * Handles a pick-the-right-one tap: a target named with "3" as its second '_' part wins. That sets
 * off the siren effects and the complete dialog and turns off further touches. Any other target
 * shows the fail dialog and removes its own effect and touch area.
 */
using UnityEngine;

public class SelectController_228C3F : myTouchController {
	public GameObject[] Eff_Touch;
	public GameObject[] Obj_TouchArea;
	public GameObject Dialog_Complete;
	public GameObject Dialog_fail;
	public Animation Eff_Siren;
	public Animation Eff_SirenLight;

	public GameObject[] Dansus;

	public AudioSource Sound_siren;
	public AudioSource Sound_Complete;

	public Camera SwiperCam;
	public Camera SwiperUI;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public override void touchBegan(GameObject touchTarget)
	{
		if(touchTarget!=null)
		{
			if(touchTarget.name.Split('_')[1].Equals("3"))
			{
				touchEnable = false;
				Dialog_Complete.SetActive(true);
				
				for(int i=0;i<Eff_Touch.Length;i++)
				{
					Eff_Touch[i].SetActive(false);
				}
				
				Eff_Siren.Play();
				Sound_siren.Play();
				Eff_SirenLight.gameObject.SetActive(true);
				
				
				
			}else
			{
				
				// The second name part indexes Eff_Touch and Obj_TouchArea directly, so "a_1"
				// hides entry 1.
				int index = int.Parse(touchTarget.name.Split('_')[1]);
				
				Dialog_fail.SetActive(true);
				Eff_Touch[index].SetActive(false);
				
				Obj_TouchArea[index].SetActive(false);
				
			}
		}
	}
	
	
	/// <summary>
	/// Takes the Dansus index as a string and parses it, then shakes that object sideways by 0.02
	/// for one second.
	/// </summary>
	void shakeAction(string index)
	{
		Sound_Complete.Play();
		
		
		int index_dansu = int.Parse(index);
		Debug.Log("index"+index_dansu); 
		iTween.ShakePosition(Dansus[index_dansu],iTween.Hash("amount",new Vector3(0.02f,0,0),"time",1f,"easeType",iTween.EaseType.easeOutSine));
	}
	
	
	void EndingAction()
	{
		// Gives SwiperCam the whole screen and hides the SwiperUI camera.
		SwiperCam.rect = new Rect(0,0,1,1);
		SwiperUI.gameObject.SetActive(false);
	}
	
}
