/*
 * Stores one outcome code for a hurdle child, written by the hurdle manager; the static fields
 * name the codes 0 to 3.
 */
using UnityEngine;

public class ep207C1_huddle_info : MonoBehaviour {

	public static int SUCCESS = 0;
	public static int FAIL = 1;
	public static int NORMAL = 2;
	public static int JUMP = 3;
	public int state;
	
	void Start () {
	
	}
	
	public int GetInfo()
	{
		return state;
	}
	
	public void SetInfo(int index)
	{
		state = index;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
