/*
 * Spawns the selected prefab wherever a left click hits the floor, turned to face the camera on
 * the horizontal plane. The GUI buttons reload scene 0 or cycle which prefab is selected.
 */
using UnityEngine;

public class PerfTest : MonoBehaviour
{
	public Transform floor;
	public Transform[] preChars;
	int charIdx = 0;
	
	void Start()
	{
		Application.targetFrameRate = 60;
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0)) {
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(r, out hit)) {
				// Clicks are ignored while the game is paused, meaning timeScale is 0.
				if (Time.timeScale == 0) {
					return;
				}
			
				if (hit.transform == floor) {
					Transform newChar = Instantiate(preChars[charIdx], hit.point, Quaternion.identity) as Transform;
					Vector3 tgt = Camera.main.transform.position;
					tgt.y = newChar.position.y;
					newChar.LookAt(tgt);
					
					// Only the first prefab gets these Animator parameters when it spawns.
					if (charIdx == 0) {
						Animator anim = newChar.GetComponent<Animator>();
						anim.SetFloat("ToggleType", 1);
						anim.SetBool("Toggle", true);
					}
				}
			}
		}
	}
	
	void OnGUI() {
		if (GUI.Button(new Rect(10, 10, 100, 100), "Reset")) {
			Application.LoadLevel(0);
		}
		
		if (GUI.Button(new Rect(120, 10, 100, 100), preChars[charIdx].name)) {
			charIdx++;
			if (charIdx >= preChars.Length) charIdx = 0;
		}
	}
}
