using UnityEngine;
[System.Serializable]
public class SuccessAndFailTrigger_222C1 : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	/// <summary>
	/// Removes flowers that passed the bee uncollected; grass is left to MoveFlower's own cleanup.
	/// </summary>
	public void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.name=="flower(Clone)")
		{
			Destroy(other.gameObject);
		}
	}
}
