/*
 * Reacts to taps on lantern objects, which it identifies by name. HitObject shakes any known
 * lantern. When PumpkinController has that lantern's switch flag raised, it also shows one
 * randomly picked dance object and a success dialog, then clears the flag and turns off that
 * lantern's light, so each raised flag pays out once. ActionObject clears the stored hit object.
 */
using UnityEngine;

public class GameController_s210C3 : MonoBehaviour
{
	public Touch_Controller touchController;
	public WaitingMessage waitingMessageObject;
	public PumpkinController_s210C3 PumpkinController;
	public GameObject[] PritevioDance;
	public GameObject[] BootsDance;
	public GameObject[] Ghost01Dance;
	public GameObject[] Ghost02Dance;
	public GameObject[] Ghost03Dance;
	public GameObject[] dialogSuccess;
	GameObject hitObject;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Both the plain and the _Debug forms of each name are matched; any other name only restarts
	/// the waiting message.
	/// </summary>
	public void HitObject (Transform t)
	{
		waitingMessageObject.WaitingRestart ();
		hitObject = t.transform.gameObject;	
		string name = hitObject.name.ToString ();
		if (name == "s210_jacko_lantern_Boots" || name == "s210_jacko_lantern_Boots_Debug") {
			// The shake runs on every tap, whether or not the flag is raised.
			iTween.ShakeScale (hitObject.gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "z", 0.2f, "time", 0.2f, "speed", 0.1f));
			if (PumpkinController.isSwitchBoots) {
				// Random.Range with ints excludes the upper bound, so with three dance objects the
				// index is 0, 1 or 2; an empty array makes index 0 fail.
				BootsDance [Random.Range (0, BootsDance.Length)].SetActive (true);
				// The branches use dialogSuccess indices 0 to 4 (Boots 0, Tico 1, Ghost 2, Daisy
				// 3, Farmer 4), so it needs at least five entries.
				dialogSuccess [0].SetActive (true);
				// With the flag cleared, a second tap only shakes the lantern.
				PumpkinController.isSwitchBoots = false;
				PumpkinController.BootsLight (false);
			}
		} else if (name == "s210_jacko_lantern_s210_Daisy" || name == "s210_jacko_lantern_s210_Daisy_Debug") {
			iTween.ShakeScale (hitObject.gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "z", 0.2f, "time", 0.2f, "speed", 0.1f));
			if (PumpkinController.isSwitchDaisy) {
				Ghost02Dance [Random.Range (0, Ghost02Dance.Length)].SetActive (true);
				dialogSuccess [3].SetActive (true);
				PumpkinController.isSwitchDaisy = false;
				PumpkinController.DaisyLight (false);
			}
		} else if (name == "s210_jacko_lantern_s210_Farmer" || name == "s210_jacko_lantern_s210_Farmer_Debug") {
			iTween.ShakeScale (hitObject.gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "z", 0.2f, "time", 0.2f, "speed", 0.1f));
			if (PumpkinController.isSwitchFarmer) {
				Ghost03Dance [Random.Range (0, Ghost03Dance.Length)].SetActive (true);
				dialogSuccess [4].SetActive (true);
				PumpkinController.isSwitchFarmer = false;
				PumpkinController.FarmerLight (false);
			}
		} else if (name == "s210_jacko_lantern_s210_Tico" || name == "s210_jacko_lantern_s210_Tico_Debug") {
			iTween.ShakeScale (hitObject.gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "z", 0.2f, "time", 0.2f, "speed", 0.1f));
			if (PumpkinController.isSwitchTico) {
				PritevioDance [Random.Range (0, PritevioDance.Length)].SetActive (true);
				dialogSuccess [1].SetActive (true);
				PumpkinController.isSwitchTico = false;
				PumpkinController.TicoLight (false);
			}
		} else if (name == "s210_jacko_lantern_s210_Ghost" || name == "s210_jacko_lantern_s210_Ghost_Debug") {
			iTween.ShakeScale (hitObject.gameObject, iTween.Hash ("x", 0.2f, "y", 0.2f, "z", 0.2f, "time", 0.2f, "speed", 0.1f));
			if (PumpkinController.isSwitchGhost) {
				Ghost01Dance [Random.Range (0, Ghost01Dance.Length)].SetActive (true);
				dialogSuccess [2].SetActive (true);
				PumpkinController.isSwitchGhost = false;
				PumpkinController.GhostLight (false);
			}
		}
	}
	
	public void NULLHitObject ()
	{
	
	}
	
	public void DragObject (Transform t)
	{
	
	}
	
	public void ActionObject (Transform t)
	{
		hitObject = null;
	}
}
