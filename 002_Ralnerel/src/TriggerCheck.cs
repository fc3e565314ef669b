using UnityEngine;

public class TriggerCheck : MonoBehaviour {
	
	public GameObject[] colliderBox;
	public GameObject[] cutscene;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// colliderBox and cutscene are parallel. A match at i activates cutscene i, so cutscene
		// must be at least as long.
		for(int i = 0; i < colliderBox.Length; i++){
			if(colliderBox[i] == other.gameObject){
				cutscene[i].SetActive(true);
			}
		}
	}	
}
