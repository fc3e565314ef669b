/*
 * Holds scene references and episode names that the letter scripts read after finding the object
 * named _letterConfig. It contains no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class letterConfig : MonoBehaviour {

	public string episodeName;
	public string goEnglishEpisodeName;
	public Camera pritevioRoomMainCamera;
	public Camera letterCamera;

	public GameObject letterPrefabs;
	public GameObject letter;
	public GameObject startDeliveryDuckScene;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
