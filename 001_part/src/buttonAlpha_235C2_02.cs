using UnityEngine;

public class buttonAlpha_235C2_02: MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Each tap shows the button at full alpha; a pending fade is cancelled so the 0.3 s dim always
	/// counts from the last tap.
	/// </summary>
	public void Alpha100() {
		Color color = renderer.material.color;
		color.a = 1;
		renderer.material.color = color;
		if(IsInvoking("Alpha64")){
			CancelInvoke("Alpha64");
		}
		Invoke("Alpha64", 0.3f);
	}

	public void Alpha64() {
		Color color = renderer.material.color;
		color.a = 0.25f;
		renderer.material.color = color;
	}
}
