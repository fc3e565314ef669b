using UnityEngine;

public class TextureReverse_S102_C3 : MonoBehaviour {
	public bool isReverseX;
	public bool isReverseY;

	// Use this for initialization
	void Start () {
		if(isReverseX)
		{
			renderer.material.mainTextureScale = new Vector2(-1f, 1f);
		}
		
		if(isReverseY)
		{
			// If both flags are set, the Y flip replaces the X flip, because each assignment
			// overwrites the whole scale.
			renderer.material.mainTextureScale = new Vector2(1f, -1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
