using UnityEngine;

/// <summary>
/// Carries the choices to the next scene; DontDestroyOnLoad keeps it alive when the scene loads.
/// </summary>
public class StateSender_220C3 : MonoBehaviour {

	public int Pritevio_Stick;
	public int Boot_Stick;
	
	public int[] Pritevio_Topping;
	public int[] Boot_Topping;
	
	
	// Use this for initialization
	void Start () {
		
		// The arrays are rebuilt in Start, which replaces any values set earlier.
		Pritevio_Topping = new int[6];
		Boot_Topping = new int[6];
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
