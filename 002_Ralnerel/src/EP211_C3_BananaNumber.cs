/*
 * Reveals a number on a banana. Start stores the banana material's _Color and turns it black.
 * ShowNumber activates NumberObj, spins it, and tweens the banana back to the stored colour.
 */
using UnityEngine;

public class EP211_C3_BananaNumber : MonoBehaviour {
	public GameObject BananaObj;
	public GameObject NumberObj;

	public Color cDefaultColor;

	/// <summary>
	/// iTween RotateBy treats the amount as whole turns, so Vector3.one spins once around each
	/// axis.
	/// </summary>
	public Vector3 vRotateLap = Vector3.one;
	public float fRotationTime = 0.5f;
	public string strRotateEaseType = "linear";

	public float fColorTime = 0.5f;
	public string strColorEaseType = "linear";

	// Use this for initialization
	void Start () {
		// The colour must be read before it is blackened, or ShowNumber would fade back to black.
		cDefaultColor = BananaObj.renderer.material.GetColor("_Color");
		BananaObj.renderer.material.SetColor("_Color", Color.black);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowNumber()
	{
		NumberObj.SetActive(true);
		iTween.RotateBy(NumberObj, iTween.Hash("amount", vRotateLap, "time", fRotationTime, "easetype", strRotateEaseType));
		iTween.ColorTo(BananaObj, iTween.Hash("color", cDefaultColor, "includechildren", false, "time", fColorTime, "easetype", strColorEaseType));
	}

	public void HideNumber()
	{

	}
}
