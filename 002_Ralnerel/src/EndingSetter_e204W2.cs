/*
 * Sets up the ending screen from the three colour indices stored on the state sender, activating
 * one after-game object per character and showing Benny's colour dialog.
 */
using UnityEngine;

public class EndingSetter_e204W2 : MonoBehaviour {

	StateSender_e204W2 stateSender;
	public GameObject[] Dialog_SelectedColor;
	public GameObject[] AfterGame_Setting;


	void Start () {
		stateSender = FindObjectOfType<StateSender_e204W2>();
		
		if (stateSender != null) {
			// Each stored colour is used directly as an array index, so every value must be in
			// range for AfterGame_Setting.
			AfterGame_Setting[stateSender.BennySelectColor].SetActive(true);
			AfterGame_Setting[stateSender.IsaSelectColor].SetActive(true);
			AfterGame_Setting[stateSender.TicoSelectColor].SetActive(true);
			
		}
		
		BennyDialog();
		
	}
	
	void BennyDialog(){
		Dialog_SelectedColor[stateSender.BennySelectColor].SetActive (true);
	}
	
	void IsaDialog(){
		Dialog_SelectedColor[stateSender.IsaSelectColor].SetActive (true);
	}
	
	void TicoDialog(){
		Dialog_SelectedColor[stateSender.TicoSelectColor].SetActive (true);
	}
}
