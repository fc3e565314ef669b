/*
 * Tweens this object's colour to changeColor[0] or [1] over one second when a RedChange or
 * PinkChange message arrives.
 */
using UnityEngine;

public class ep238_C3_RoseColorChange : MonoBehaviour {

	public Color[] changeColor;
	
	private void Start (){}
		
	private void Update () {}
	
		
	//rose evolut
	private void RedChange(){
		iTween.ColorTo(this.gameObject, iTween.Hash("color", changeColor[0], "time",1.0f , "easetype", iTween.EaseType.linear));
	}
	
	private void PinkChange(){
		iTween.ColorTo(this.gameObject, iTween.Hash("color", changeColor[1], "time",1.0f , "easetype", iTween.EaseType.linear));
	}
}
