using UnityEngine;
using System;

[Serializable]
public class s104C3_game_manager : MonoBehaviour
{
	public Camera cam;
	public GameObject backgroundMgr;
	public GameObject[] controller_game;
	public GameObject[] icecube_obj;
	
	private Ray ray;
	private RaycastHit hit;
	private int index;
	private bool bBackgroundFlow = true;
	
	virtual public void Start(){
	}
	
	virtual public void Update(){
	}
	
	virtual public void PlayNextStep(){
		bBackgroundFlow = false;
		backgroundMgr.SendMessage("AnimationStop", SendMessageOptions.DontRequireReceiver);
		// index selects the next game and then advances. CloseStep reads the advanced value, so
		// it steps back one slot to find the ice cube of the game that just closed.
		controller_game[index].SetActive(true);
		
		index++;
	}
	
	virtual public void CloseStep(bool bSuccess){
		if(bSuccess)
			icecube_obj[index - 1].SetActive(true);
		// After the last game, CloseStep no longer restarts the background.
		if(index >= controller_game.Length)
			return;
		bBackgroundFlow = true;
		backgroundMgr.SendMessage("AnimationStart", SendMessageOptions.DontRequireReceiver);
	}
	
	virtual public void Main (){
	}
}
