using UnityEngine;

public class e208w2Intro_UIItemInfo : MonoBehaviour {
	/// <summary>
	/// Statics keep the pick progress across scene reloads.
	/// </summary>
	public static int playIndex = 0;
	public static int[] selectedIndexArr = new int[3];
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
