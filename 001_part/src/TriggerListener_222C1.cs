using UnityEngine;

[System.Serializable]
public class TriggerListener_222C1 : MonoBehaviour {
	
	public GameController_222C1 GameController;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Forwards every collision to the controller, which filters by name.
	/// </summary>
	public void OnTriggerEnter (Collider other)
	{
		GameController.TriggerListener(other.transform);
	}
}
