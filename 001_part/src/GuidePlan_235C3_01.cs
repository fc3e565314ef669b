/*
 * A guide marker whose MeshRenderer is either steadily on, off, or flickering. Flickering is a
 * loop in which FlickerOn and FlickerOff schedule each other every time seconds. On and Off cancel
 * both pending calls before setting the renderer, so a queued call cannot flip it back afterward.
 */
using UnityEngine;

[System.Serializable]
public class GuidePlan_235C3_01 : MonoBehaviour
{
	
	
	public GameController_235C3_01 GameController;
	public int id; 
	private float time; 
	public float myY; 
	
	public GuidePlan_235C3_01 ()
	{
		// Half-period of the flicker: with 0.3 s, one full on-off cycle lasts 0.6 s.
		time = 0.3f; 
	}
	// Use this for initialization
	virtual public void Start ()
	{
	
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	
	}

	
	virtual public void On ()
	{
		if (IsInvoking("FlickerOff"))
			CancelInvoke("FlickerOff");
		
		if (IsInvoking("FlickerOn"))
			CancelInvoke("FlickerOn");
		
		((MeshRenderer) GetComponent(typeof(MeshRenderer))).enabled = true; 
	}
	
	virtual public void Off ()
	{
		if (IsInvoking("FlickerOff"))
			CancelInvoke("FlickerOff");
		
		if (IsInvoking("FlickerOn"))
			CancelInvoke("FlickerOn");
		
		((MeshRenderer) GetComponent(typeof(MeshRenderer))).enabled = false; 
		
	}
	
	virtual public void FlickerOn ()
	{
		((MeshRenderer) GetComponent(typeof(MeshRenderer))).enabled = true; 
		Invoke("FlickerOff", time);
	}
	
	virtual public void FlickerOff ()
	{
		((MeshRenderer) GetComponent(typeof(MeshRenderer))).enabled = false; 
		Invoke("FlickerOn", time);
	}
	
	/// <summary>
	/// Compared with _successCount in GameController_235C3_01.SetGuidePlan to choose which guide
	/// flickers.
	/// </summary>
	virtual public int GetID ()
	{
		return id; 
	}
	
	virtual public void Main ()
	{
		
	}
}
