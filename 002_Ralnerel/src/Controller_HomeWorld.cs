/*
 * Handles taps in the home world view by raycasting from cam and comparing the hit against the
 * star button, the intro button and a list of collection buttons. Each match starts its cutscene
 * with a Restart message and plays a click sound. The star button also starts a coroutine that,
 * after its delays, tells controller_Home to go to the star world.
 */
using UnityEngine;
using System.Collections;

public class Controller_HomeWorld : MonoBehaviour {
	public GameObject controller_Home;
	public Camera cam;
	public GameObject cutscene_GoToIntro;
	public GameObject cutscene_ZoomInStar;
	public GameObject[] cutscenes_Collection;
	public Transform btn_GoToStar;
	public Transform btn_GoToIntro;
	public System.Collections.Generic.List<Transform> btn_Collections;
	public AudioSource sound_ButtionClick;
	
	GameObject obj_CurrentScene;
	
	void Start(){

	}

	void Update(){
		if( Input.GetMouseButtonDown(0) && cam!=null){
			Ray ray = cam.ScreenPointToRay(Input.mousePosition); 
			RaycastHit hit; 
			if( Physics.Raycast(ray, out hit) ){ 
				Debug.Log("if ( Physics.Raycast(ray, out hit) )");
				if(Time.timeScale==0){
					return;
				}
				if(hit.transform==btn_GoToStar){
					sound_ButtionClick.Play();
					cutscene_ZoomInStar.SetActive(true);
					cutscene_ZoomInStar.SendMessage("Restart",SendMessageOptions.DontRequireReceiver);
					StartCoroutine("GoToStarWorld");
				}
				else if(hit.transform==btn_GoToIntro){
					sound_ButtionClick.Play();
					cutscene_GoToIntro.SetActive(true);
					cutscene_GoToIntro.SendMessage("Restart",SendMessageOptions.DontRequireReceiver);
				}
				else {
					// obj_CurrentScene blocks a new collection cutscene while the previous one is
					// still active.
					if(obj_CurrentScene==null){
						PlayCutSceneCollection(hit.transform);
					}
					else if(!obj_CurrentScene.activeSelf){
						PlayCutSceneCollection(hit.transform);
					}
				}
			} 
		}
	}
	
	void PlayCutSceneCollection(Transform temptranform){
		int i=0;
		// btn_Collections and cutscenes_Collection are paired by index, so tapping
		// btn_Collections[i] plays cutscenes_Collection[i]; a hit outside the list does nothing.
		foreach(Transform btn in btn_Collections){
			if(temptranform==btn){
				cutscenes_Collection[i].SetActive(true);
				cutscenes_Collection[i].SendMessage("Restart",SendMessageOptions.DontRequireReceiver);
				obj_CurrentScene = cutscenes_Collection[i];
				sound_ButtionClick.Play();
				break;
			}
			i++;
		}
	}
	
	/// <summary>
	/// Waits 1.5 seconds, sends AppMgr an empty scene name and waits another 0.4 seconds before
	/// messaging controller_Home; without an AppMgr it messages controller_Home as soon as the
	/// first wait ends.
	/// </summary>
	IEnumerator GoToStarWorld(){
		yield return new WaitForSeconds(1.5f);
        GameObject AppMgr = GameObject.FindWithTag("AppMgr");
		if(AppMgr!=null){
			AppMgr.SendMessage("SetSceneName", string.Empty, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.4f);
			controller_Home.SendMessage("GoToStarWorld",SendMessageOptions.DontRequireReceiver);
		}
		else {
			controller_Home.SendMessage("GoToStarWorld",SendMessageOptions.DontRequireReceiver);	
		}
		yield return null;
	}
}
