/*
 * Replaces placed lantern objects with copies of lanterns that are found by name in the scene. On
 * Start, findPumpkin looks up each lantern and tries a _Debug-suffixed name when the plain one is
 * missing. It calls SetHierarchy only when the Daisy, Farmer and Tico lanterns are all found.
 * SetHierarchy clones each found lantern, parents the clone under the matching hierarchy, gives it
 * the old object's rotation, position and scale, and deactivates the old object.
 */
using UnityEngine;

public class Chapter_Pumpkin_Copy_s210 : MonoBehaviour
{
	public Transform daisyHierarchy;
	public Transform farmerHierarchy;
	public Transform ticoHierarchy;
	public Transform ghostHierarchy;
	public GameObject daisyOldPumpkin;
	public GameObject farmerOldPumpkin;
	public GameObject ticoOldPumpkin;
	public GameObject ghostOldPumpkin;
	GameObject daisyPumpkin, farmerPumpkin, ticoPumpkin, ghostPumpkin;
	/// <summary>
	/// Slots are Daisy, Farmer, Tico and Ghost, in that order; slot 3 stays null when no ghost is
	/// cloned.
	/// </summary>
	GameObject[] clonePumpkin = new GameObject[4];
	
	// Use this for initialization
	void Start ()
	{
		findPumpkin ();
	}
	
	public void findPumpkin ()
	{
		daisyPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Daisy");
		farmerPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Farmer");
		ticoPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Tico");
		// The plain ghost name is searched only when ghostOldPumpkin is set, but the _Debug
		// fallback below is tried either way.
		if (ghostOldPumpkin != null)
			ghostPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Ghost");
		
		if (daisyPumpkin == null)
			daisyPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Daisy_Debug");
		if (farmerPumpkin == null)
			farmerPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Farmer_Debug");
		if (ticoPumpkin == null)
			ticoPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Tico_Debug");
		if (ghostPumpkin == null)
			ghostPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Ghost_Debug");
		
		// The ghost is optional here; without the other three, nothing is cloned and the old
		// objects stay active.
		if (daisyPumpkin != null && farmerPumpkin != null && ticoPumpkin != null)
			SetHierarchy ();
	}
	
	public void SetHierarchy ()
	{
		clonePumpkin [0] = Instantiate (daisyPumpkin, daisyPumpkin.transform.position, daisyPumpkin.transform.rotation) as GameObject;
		clonePumpkin [1] = Instantiate (farmerPumpkin, farmerPumpkin.transform.position, farmerPumpkin.transform.rotation) as GameObject;
		clonePumpkin [2] = Instantiate (ticoPumpkin, ticoPumpkin.transform.position, ticoPumpkin.transform.rotation) as GameObject;
		if (ghostOldPumpkin != null && ghostPumpkin != null)
			clonePumpkin [3] = Instantiate (ghostPumpkin, ghostPumpkin.transform.position, ghostPumpkin.transform.rotation) as GameObject;
		
		// Zeroing the world position, then assigning parent (which keeps world position), puts the
		// clone at a fixed spot before it moves onto the old object.
		clonePumpkin [0].transform.position = new Vector3 (0, 0, 0);
		clonePumpkin [0].transform.parent = daisyHierarchy.transform;
		Quaternion daisyRotation = clonePumpkin [0].transform.localRotation;
		// Setting eulerAngles replaces the whole rotation read above; because the parent is
		// already set, the old object's local rotation becomes relative to the new hierarchy.
		daisyRotation.eulerAngles = daisyOldPumpkin.transform.localRotation.eulerAngles;
		clonePumpkin [0].transform.localRotation = daisyRotation;
		clonePumpkin [0].transform.position = daisyOldPumpkin.transform.position;
		daisyOldPumpkin.SetActive (false);
		// Scale is applied after parenting, so it is local to the hierarchy.
		clonePumpkin [0].transform.localScale = daisyOldPumpkin.transform.localScale;
		
		clonePumpkin [1].transform.position = new Vector3 (0, 0, 0);
		clonePumpkin [1].transform.parent = farmerHierarchy.transform;
		Quaternion farmerRotation = clonePumpkin [1].transform.localRotation;
		farmerRotation.eulerAngles = farmerOldPumpkin.transform.localRotation.eulerAngles;
		clonePumpkin [1].transform.localRotation = farmerRotation;
		clonePumpkin [1].transform.position = farmerOldPumpkin.transform.position;
		farmerOldPumpkin.SetActive (false);
		clonePumpkin [1].transform.localScale = farmerOldPumpkin.transform.localScale;
		
		clonePumpkin [2].transform.position = new Vector3 (0, 0, 0);
		clonePumpkin [2].transform.parent = ticoHierarchy.transform;
		Quaternion ticoRotation = clonePumpkin [2].transform.localRotation;
		ticoRotation.eulerAngles = ticoOldPumpkin.transform.localRotation.eulerAngles;
		clonePumpkin [2].transform.localRotation = ticoRotation;
		clonePumpkin [2].transform.position = ticoOldPumpkin.transform.position;
		ticoOldPumpkin.SetActive (false);
		clonePumpkin [2].transform.localScale = ticoOldPumpkin.transform.localScale;
		
		// Must match the condition used for the ghost cloning above, or clonePumpkin[3]
		// would be null here.
		if (ghostOldPumpkin != null && ghostPumpkin != null) {
			clonePumpkin [3].transform.position = new Vector3 (0, 0, 0);
			clonePumpkin [3].transform.parent = ghostHierarchy.transform;
			Quaternion ghostRotation = clonePumpkin [3].transform.localRotation;
			ghostRotation.eulerAngles = ghostOldPumpkin.transform.localRotation.eulerAngles;
			clonePumpkin [3].transform.localRotation = ghostRotation;
			clonePumpkin [3].transform.position = ghostOldPumpkin.transform.position;
			ghostOldPumpkin.SetActive (false);
			clonePumpkin [3].transform.localScale = ghostOldPumpkin.transform.localScale;
		}
	}
}
