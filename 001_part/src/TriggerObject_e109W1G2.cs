/*
 * Acts as the pie's drop zone. Any collider entering makes the pie pulse and becomes the
 * controller's trigger object; leaving stops the pulse and clears that object. The pie and the
 * controller are reached only by message, so each needs a method with the matching name.
 */
using UnityEngine;

[System.Serializable]
public class TriggerObject_e109W1G2 : MonoBehaviour {
	
	public GameObject gameController;
	public GameObject pieObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		pieObject.SendMessage("SizeUp");
		
		gameController.SendMessage("SetTriggerObject", other.gameObject);
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		pieObject.SendMessage("CancleSizeUpDown");
		
		gameController.SendMessage("NullTriggerObject");
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
