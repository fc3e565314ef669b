/*
 * At Start, converts the screen size into UIRoot units and sets x so the button's gap from 1024
 * becomes its gap from half the scaled width.
 */
using UnityEngine;

public class ReposBtnCom : MonoBehaviour 
{
	public UISprite sprBtnI;
	public UIRoot root;
	
	private Vector3 localPos;
	private Vector2 scrSize;
	
	// Use this for initialization
	void Start () 
	{
		scrSize = new Vector2( Screen.width, Screen.height );
		
		scrSize *= root.GetPixelSizeAdjustment( Screen.height );
		
		
		localPos = transform.localPosition;
		
		float topPadding = 1024 - localPos.x;
		localPos.x = Mathf.RoundToInt( scrSize.x * 0.5f - topPadding );
		transform.localPosition = localPos;
	}
}
