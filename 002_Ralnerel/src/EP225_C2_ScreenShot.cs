/*
 * Captures what a list of cameras shows into a texture and displays it on a quad sized to the UI
 * camera's view. Start sizes the quad and hides it; GetScreenShotObj shows it and fills its
 * material with a new capture at screen size.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EP225_C2_ScreenShot : MonoBehaviour 
{
	public Camera UICam;
	public List<Camera> Camera_Array;

	public GameObject ScreenShotObj;

	void Start () 
	{
		if(ScreenShotObj == null)
		{
			ScreenShotObj = this.transform.GetChild(0).gameObject;
		}

		if(ScreenShotObj != null && ScreenShotObj.GetComponent<MeshRenderer>() != null)
		{
			float camHeight = 2.0f*UICam.orthographicSize;
			float camWidth = camHeight*UICam.aspect;
			// The width matches the view and the height follows the screen. An orthographic size
			// of 5 at 16:9 gives 17.8 units of width, so a 1-unit collider scales by about 17.8 on
			// x and 10 on y at 1920 by 1080.
			float multipleSize = camWidth/ScreenShotObj.collider.bounds.size.x;
			
			float Screen_widthHeight_Ratio = (float)Screen.height/(float)Screen.width;
			ScreenShotObj.transform.localScale = new Vector3(multipleSize, multipleSize*Screen_widthHeight_Ratio, multipleSize);
			ScreenShotObj.SetActive(false);
		}
	}
	
	public GameObject GetScreenShotObj()
	{
		if(ScreenShotObj != null && ScreenShotObj.GetComponent<MeshRenderer>() != null)
		{
			ScreenShotObj.SetActive(true);
			ScreenShotObj.renderer.material.mainTexture = getScreenshot(Screen.width, Screen.height);
		}
		return ScreenShotObj;
	}

	public Texture2D getScreenshot(int a_Width, int a_Height) 
	{
		var screen = RenderTexture.GetTemporary(a_Width, a_Height, 16);
		RenderTexture.active = screen;

		// Sorting by depth renders lower-depth cameras first so higher ones draw over them.
		// Disabled cameras are skipped, and each camera's target is cleared after it renders.
		Camera_Array.Sort(CompareCamera);
		
		foreach(Camera child in Camera_Array)
		{
			if(child.enabled)
			{
				float fov = child.fov;
				child.targetTexture = screen;
				child.Render();
				child.targetTexture = null;
				child.fov = fov;
			}
		}
		
		// ReadPixels copies from the active render texture, so it must run before active is reset
		// and the temporary texture is released.
		var image = new Texture2D(a_Width, a_Height, TextureFormat.RGB24, false);
		image.ReadPixels(new Rect(0, 0, a_Width, a_Height), 0, 0, false);
		image.Apply();
		RenderTexture.active = null;
		
		RenderTexture.ReleaseTemporary(screen);
		return image;
	}

	public int CompareCamera(Camera x, Camera y)
	{
		// Null cameras sort before all others.
		if (x == null)
		{
			if (y == null)
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
		else
		{
			if (y == null)
			{
				return 1;
			}
			else
			{
				int retval = x.depth.CompareTo(y.depth);
				
				if (retval != 0)
				{
					return retval;
				}
				else
				{
					return x.depth.CompareTo(y.depth);
				}
			}
		}
	}
}
