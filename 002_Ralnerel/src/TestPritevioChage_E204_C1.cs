using UnityEngine;

public class TestPritevioChage_E204_C1 : MonoBehaviour {

	public GameObject naviPritevio;
	public GameObject actionPritevio;


	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Swaps the navigation model for the action model, keeping the same position and rotation.
	/// </summary>
	void chageController()
	{
		Debug.Log("======= change Pritevio");
		actionPritevio.SetActive(true);
		actionPritevio.transform.position = naviPritevio.transform.position;
		actionPritevio.transform.rotation = naviPritevio.transform.rotation;

		naviPritevio.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
