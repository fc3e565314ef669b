using UnityEngine;

public class EP230_C3_Viewer : MonoBehaviour {
	
	public GameObject ChangeObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Copies the main texture of the given object onto ChangeObject and shows it. Both objects
	/// need renderers.
	/// </summary>
	public void ChangeObjectTex(GameObject obj)
	{
		ChangeObject.SetActive(true);
		ChangeObject.renderer.material.mainTexture = obj.renderer.material.mainTexture;
	}
	
	/// <summary>
	/// Reports whether a texture has been shown.
	/// </summary>
	public bool isChangeObj()
	{
		return ChangeObject.activeSelf;
	}
}
