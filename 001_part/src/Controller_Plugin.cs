/*
 * Each frame, shows the UI root only outside level indices 1 to 3.
 */
using UnityEngine;
[System.Serializable]
public class Controller_Plugin : MonoBehaviour
{
	public GameObject RecordObject;
	public GameObject UIRoot;
	public void Start(){
	}
	public void Update(){
		// The record object is activated in both branches; only the UI root differs.
		if(Application.loadedLevel == 1 || Application.loadedLevel == 2 || Application.loadedLevel == 3){
			RecordObject.SetActive(true);
			UIRoot.SetActive(false);
		}
		else{
			RecordObject.SetActive(true);
			UIRoot.SetActive(true);
		}
	}

}
