/*
 * Moves the hairband group backward along z while scrolling is on. When asked, it waits for z to
 * drop below a target, then tells gameCon_2 to stop the belt and either reopen input or, after
 * SetGameMode, stop the hairbands.
 */
using UnityEngine;

public class MoveController_128_c3 : MonoBehaviour {
	
	public	float		speed = 1.5f;
	
	public GameController_128_c3_2 gameCon_2;
	
	private		bool		isScroll;
	private		bool		checkPos;
	
	private	float	trans_checkPos;
	
	private	bool		isGame_3;
	
	void Start ()
	{
		isGame_3 = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isScroll) {
			ScrollMap ();
		}
		
		if (checkPos) {
			CheckPosition();
		}
	}
	
	void ScrollMap() {
		Vector3 pos = gameObject.transform.position;
		
		// At speed 1.5 and 60 frames per second, each frame moves 0.025 units.
		pos.z -= speed * Time.deltaTime;
		
		gameObject.transform.position = pos;
	}
	
	void StopScrollMap() {	
		isScroll = false;
	}
	
	void StartScrollMap() {
		isScroll = true;
	}
	
	void CheckPosition() {
		// Checking turns off after the first crossing, so each StartCheckPos yields one report.
		if (gameObject.transform.position.z - trans_checkPos < 0) {
			checkPos = false;
			UnityEngine.Debug.Log ("success : " + (gameObject.transform.position.z - trans_checkPos));
			
			gameCon_2.SendMessage("StopConveyorBelt");
			
			if (!isGame_3) {
				gameCon_2.SendMessage("ActionStart");
			} else {
				gameCon_2.SendMessage("HairBandStop");
			}
		}
	}
	
	void StartCheckPos(float pos) {
		checkPos = true;
		trans_checkPos = pos;
	}
	
	void SetGameMode() {
		isGame_3 = true;
	}
}
