using UnityEngine;

[System.Serializable]
public class OutPoint_235C3_02 : MonoBehaviour
{
	
	/// <summary>
	/// Seconds spent walking to this path point.
	/// </summary>
	public float myTime;
	
	// Use this for initialization
	virtual public void Start ()
	{
	
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
		
	}
	
	virtual public float GetTime ()
	{
		return myTime; 	
	}
	
	virtual public void Main ()
	{
		
	}
}
