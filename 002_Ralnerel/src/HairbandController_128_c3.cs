/*
 * Controls one headband: it tweens its toon child to a new colour and sends NextStep to gameCon_1
 * when done, and it places a copy of the chosen jewel at its trans_jewel child. Init must run
 * first because it finds both children by name, and GetNum must come before ChangeJewel.
 */
using UnityEngine;

public class HairbandController_128_c3 : MonoBehaviour {
	
	public GameController_128_c3 gameCon_1;
	public GameController_128_c3_2 gameCon_2;
	public	float	speed = 1.5f;
	
	public	GameObject[]	jewel = new GameObject[4];
	
	public GameObject toonObj;
	private	bool	isChanging;
	
	private	Color	_color;
	
	private Color cur_color;
	
	void Start ()
	{
		
	}
	
	void Init () {
		toonObj = gameObject.transform.FindChild ("Headband_toon").gameObject;
		
		trans_jewel = gameObject.transform.FindChild ("trans_jewel");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The colour tween starts in the first Update after StartChange, once per request.
		if (isChanging) {
			ChangeColor ();
			isChanging = false;
		}
	}
	
	void ChangeColor() {
		iTween.ColorTo(toonObj, iTween.Hash(
			"r", _color.r,
			"g", _color.g,
			"b", _color.b,
			"time", 2.4f,
			"delay", 0.3f,
			"easeType", iTween.EaseType.linear,
			"oncomplete", "EndChange",
			"oncompletetarget", this.gameObject
			));
	}
	
	void StartChange(Color c) {
		isChanging = true;
		_color = c;
	}
	
	void EndChange() {
		gameCon_1.SendMessage ("NextStep");
	}
	
	private int number;
	GameObject jewelEffect;
	Transform trans_jewel;
	
	void GetNum(int num) {
		number = num;
	}
	
	void ChangeJewel() {
		GameObject newJewel;
		newJewel = Instantiate(jewel[number]) as GameObject;
		newJewel.transform.parent = this.gameObject.transform;
		newJewel.SetActive (true);
		newJewel.transform.position = trans_jewel.position;
		// The jewel's first grandchild is kept so that DisableJewelEffect can hide it later.
		jewelEffect = newJewel.transform.GetChild (0).GetChild (0).gameObject;
	}
	
	void DisableJewelEffect() {
		jewelEffect.SetActive (false);
	}
}
