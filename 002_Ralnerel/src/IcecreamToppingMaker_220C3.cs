/*
 * Shows the choices stored earlier. On Start it finds the StateSender_220C3 instance and
 * activates, for each of the six topping slots of Pritevio and Boot, the GameObject at the stored
 * index, then each character's chosen stick.
 */
using UnityEngine;

public class IcecreamToppingMaker_220C3 : MonoBehaviour {
	
	StateSender_220C3 stateSender;
	
	public GameObject[] Pritevio_topping_0;
	public GameObject[] Pritevio_topping_1;
	public GameObject[] Pritevio_topping_2;
	public GameObject[] Pritevio_topping_3;
	public GameObject[] Pritevio_topping_4;
	public GameObject[] Pritevio_topping_5;
	
	public GameObject[] Boot_topping_0;
	public GameObject[] Boot_topping_1;
	public GameObject[] Boot_topping_2;
	public GameObject[] Boot_topping_3;
	public GameObject[] Boot_topping_4;
	public GameObject[] Boot_topping_5;
	
	public GameObject[] PritevioStick;
	public GameObject[] BootsStick;
	
	// Use this for initialization
	void Start () {
		
		// A StateSender_220C3 must exist here; its DontDestroyOnLoad carries values set in an
		// earlier scene into this one.
		stateSender = FindObjectOfType<StateSender_220C3>();
		
		Pritevio_topping_0[stateSender.Pritevio_Topping[0]].SetActive(true);
		Pritevio_topping_1[stateSender.Pritevio_Topping[1]].SetActive(true);
		Pritevio_topping_2[stateSender.Pritevio_Topping[2]].SetActive(true);
		// Slots 3 to 5 store numbers offset by 6, so a stored 7 activates element 1; slots 0 to 2
		// use the number as is.
		Pritevio_topping_3[stateSender.Pritevio_Topping[3] - 6].SetActive(true);
		Pritevio_topping_4[stateSender.Pritevio_Topping[4] - 6].SetActive(true);
		Pritevio_topping_5[stateSender.Pritevio_Topping[5] - 6].SetActive(true);
		
		Boot_topping_0[stateSender.Boot_Topping[0]].SetActive(true);
		Boot_topping_1[stateSender.Boot_Topping[1]].SetActive(true);
		Boot_topping_2[stateSender.Boot_Topping[2]].SetActive(true);
		Boot_topping_3[stateSender.Boot_Topping[3] - 6].SetActive(true);
		Boot_topping_4[stateSender.Boot_Topping[4] - 6].SetActive(true);
		Boot_topping_5[stateSender.Boot_Topping[5] - 6].SetActive(true);
		
		
		
		PritevioStick[stateSender.Pritevio_Stick].SetActive(true);
		// Boot's stick numbers start at 4, so a stored 4 maps to element 0; Pritevio's start at 0.
		BootsStick[stateSender.Boot_Stick - 4].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
