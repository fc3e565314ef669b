using UnityEngine;

/// <summary>
/// Holds the colour a shell must have to fill this outline.
/// </summary>
public class s208C1_shell_Outline : MonoBehaviour {

	public string myColor;

	//================================================
	
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	
	//=============================================
	
	public string Get_Color() {
		return myColor.ToString();
	}
}
