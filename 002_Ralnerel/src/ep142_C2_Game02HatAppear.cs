/*
 * Rebuilds the finished hat from the four indexes the minigame saved in PlayerPrefs: hat in slot
 * 0, band in 1, feather in 2 and broach in 3.
 */
using UnityEngine;

public class ep142_C2_Game02HatAppear : MonoBehaviour
{

	public GameObject[] hatSample;
	public GameObject[] hatBand08;
	public GameObject[] hatBand09;
	public GameObject[] hatBand10;
	public GameObject[] broach;
	public GameObject[] feather;
	
	bool startDelay = false;
	private int[] correctIndex = new int[4];
	// Use this for initialization
	void Start ()
	{
		for(int i =0;i<4;i++)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved step shows its first
			// option.
			correctIndex[i] = PlayerPrefs.GetInt("ep142_C2_"+i);
		}
		AppearHat ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void AppearHat()
	{
		 
		// The hat index chooses which band array the band index applies to; a value outside 0 to 2
		// shows neither hat nor band.
		switch(correctIndex[0])
		{
		case 0:
			hatSample[0].SetActive(true);
			hatBand08[correctIndex[1]].SetActive(true);
			break;
		case 1:
			hatSample[1].SetActive(true);
			hatBand09[correctIndex[1]].SetActive(true);
			break;
		case 2:
			hatSample[2].SetActive(true);
			hatBand10[correctIndex[1]].SetActive(true);
			break;
		
		}

		feather[correctIndex[2]].SetActive(true);
		broach[correctIndex[3]].SetActive(true);
	}
}
