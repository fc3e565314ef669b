/*
 * Acts as the salad drop zone. When a collider enters its trigger, it starts a pulsing scale loop
 * and reports the entering object to the game controller as the trigger object. On exit it stops
 * the pulse and clears that object. Food items later call SetFood with their id to reveal the
 * matching food child.
 */
using UnityEngine;

[System.Serializable]
public class SaladDish_e109W1G1 : MonoBehaviour {
	
	public GameObject gameController;
	
	public Vector3 baseScale;
	private bool isSizeUp;
	public float myScale;
	public float myTime;
	
	public GameObject[] food;
	
	void Start () {
		baseScale = transform.localScale;
	}
	
	void Update () {
	
	}
	
	public virtual void SizeUp()
	{
		// SizeUp and SizeDown reschedule each other every myTime seconds; only CancleSizeUpDown
		// breaks the loop.
		iTween.ScaleAdd(gameObject, new Vector3(myScale, myScale, myScale), myTime);
		Invoke("SizeDown",myTime);
	}
	
	public virtual void SizeDown()
	{
		iTween.ScaleTo(gameObject, baseScale, myTime);
		Invoke("SizeUp",myTime);
	}
	
	public virtual void CancleSizeUpDown()
	{
		if(IsInvoking("SizeDown"))
			CancelInvoke("SizeDown");
		if(IsInvoking("SizeUp"))
			CancelInvoke("SizeUp");
			
		iTween.Stop(gameObject);
		
		gameObject.transform.localScale = baseScale;
	}
	
	public virtual void SetFood(int i)
	{
		// i must be a valid index into food.
		food[i].SetActive(true);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		SizeUp();	
		gameController.SendMessage("SetTriggerObject", other.gameObject);
	}
		
	public virtual void OnTriggerExit(Collider other)
	{
		CancleSizeUpDown();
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
