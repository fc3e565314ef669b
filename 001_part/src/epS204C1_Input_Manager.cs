// The S204 C1 runner's input: a touch on the left or right half of the screen moves the player one lane that way.
using UnityEngine;

public class epS204C1_Input_Manager : MonoBehaviour {

	public GameObject player;
	public float[] lane_X = { -0.5f, 1f, 2.5f };

	int nowPosition = 1;
	bool isTouchEnable = true;

	void Update () {
		if (!isTouchEnable || !Input.GetMouseButtonDown(0)) return;
		if (Input.mousePosition.x < Screen.width / 2) nowPosition = Mathf.Max(0, nowPosition - 1);
		else nowPosition = Mathf.Min(lane_X.Length - 1, nowPosition + 1);
		Vector3 pos = player.transform.position;
		pos.x = lane_X[nowPosition];
		player.transform.position = pos;
	}

	public int Get_nowPosition() {
		return nowPosition;
	}

	public void Set_Touch_Disable() {
		isTouchEnable = false;
	}
}
