using UnityEngine;

/// <summary>
/// ObjectType is read as an index into originPos by the placement controller.
/// </summary>
public class objectSetting_122C2 : MonoBehaviour 
{
	public int ObjectType;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
