/*
 * On start, either wipes all saved preferences or loads level index 1.
 */
using UnityEngine;
[System.Serializable]
public class Controller_StartScene : MonoBehaviour
{
	public bool bRefresh;
	public void Start(){
		if(bRefresh)
			PlayerPrefs.DeleteAll();
		else
			Application.LoadLevel(1);
	}

}
