using UnityEngine;

public class SelectLanguage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
		Rect rect = new Rect(0, 0, 100, 50);
		if(GUI.Button(rect, World.langIdx == 0? "Native": "English")){
			// This cycles 0, 1, 0, matching the two clip sets IntroSystem reads.
			World.langIdx ++;
			if(World.langIdx > 1) World.langIdx = 0;
		}
	}
}
