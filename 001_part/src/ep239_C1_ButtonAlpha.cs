/*
 * Flashes a renderer to full opacity, then fades it back to 0.25 alpha after 0.3 s. A repeated
 * Alpha100 restarts the 0.3 s window.
 */
using UnityEngine;

[System.Serializable]
public class ep239_C1_ButtonAlpha : MonoBehaviour
{
	public ep239_C1_ButtonAlpha ()
	{
	}
	
	// Use this for initialization
	virtual public void Start ()
	{
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	}
	
	virtual public void Alpha100 ()
	{	
		Color color = renderer.material.color; 
		color.a = 1f; 
		renderer.material.color = color; 
		
		// Cancelling the pending Alpha64 makes the 0.3 s count from the latest call.
		if (IsInvoking("Alpha64")) 
			CancelInvoke("Alpha64"); 
		
		Invoke("Alpha64", 0.3f);
	}
	
	virtual public void Alpha64 ()
	{	
		Color color = renderer.material.color; 
		color.a = 0.25f; 
		renderer.material.color = color; 
	}
	
	virtual public void Main ()
	{
	}
}
