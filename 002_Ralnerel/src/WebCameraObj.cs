/*
 * Shows a live camera feed on DisplayTexture, cropped through the material's UV scale and offset
 * so the image fills the plane's aspect without stretching. OnEnable resets state and can size the
 * plane to the orthographic UICam view. It then shows DumyImg's texture, picks a device and starts
 * it. CheckCamera waits until the texture width grows past its value at creation, then applies the
 * crop and mirror and sets isWebCamPlaying. While that flag is set, FixedUpdate follows the feed's
 * rotation and GetSnapShot copies the cropped region, flipped horizontally when mirroring is on.
 */
using UnityEngine;
using System.Collections;

public class WebCameraObj : MonoBehaviour {
	public GameObject DisplayTexture;
	
	public GameObject DumyImg;
	
	public int WidthPixel = 640;
	
	public int HeightPixel = 480;
	
	public int MacQualityFPS = 3;
	
	public bool isMinQuality = false;
	
	public bool isSelfCamera = true;
	
	
	//거울모드?
	public bool isMirrorCamera = true;
	
	public bool isAutoRotation = true;
	
	public bool StartWhenActivated = true;
	
	public bool isFulScreen = false;
	
	public string GetFunctionName = "(Texture2D) GetSnapShot()";
	
	public Camera UICam;
	
	private WebCamTexture webcamTexture;
	
	private bool isWebCamPlaying = false;

	//떠있는 카메라 이미지 -_- 사파리는 -_-
	private Texture2D DT;
	
	//이미지 offset
	private int Xoffset = 0;
	
	private int Yoffset = 0;
	
	//이미지 사이즈
	private int texWidth = 0;
	
	private int texHeight = 0;
	
	//기준 카메라 사이즈 체크 
	private int BaseWebCamWidth = 0;
	
	//방향 설정용
	private Quaternion baseRotation;
	
	//거울모드 제어용
	private float ScaleX = 1;

	private Vector3 baseScale = Vector3.one;

	void Awake()
	{
		//Set Foundation Directions
		baseRotation = DisplayTexture.transform.rotation;
	}
	
	void OnEnable()
	{
		DisplayTexture.transform.rotation = baseRotation;
		
		//초기화
		Xoffset = 0;
		Yoffset = 0;
		texWidth = 0;
		texHeight = 0;
		BaseWebCamWidth = 0;
		webcamTexture = null;

		//Fulscrean일 경우 element 스케일 조정
		if(isFulScreen)
		{
			// reset scale factor
			DisplayTexture.transform.localScale = Vector3.one;
				
			// The collider is measured after the scale reset, so its width is the unscaled plane
			// width. The visible height of an orthographic camera is twice orthographicSize, and
			// its width is that height times aspect. For example, size 5 with aspect 1.5 gives a
			// 15 by 10 view.
			float ySize = 2 * UICam.orthographicSize;
			float xSize = ySize * UICam.aspect;
			
			//UISize
			float planeXsize = DisplayTexture.collider.bounds.size.x;
		
			float  xScale = xSize / planeXsize;
			float yScaleRatio = ySize / xSize;
		
			// The x scale makes the plane as wide as the view, and the y scale keeps the view's
			// height-to-width ratio.
			DisplayTexture.transform.localScale = new Vector3(xScale, xScale * yScaleRatio, xScale);
		}
		
		//초기값 설정
		baseScale = new Vector3(Mathf.Abs(DisplayTexture.transform.localScale.x), Mathf.Abs(DisplayTexture.transform.localScale.y), Mathf.Abs(DisplayTexture.transform.localScale.z));

		//카메라 준비!
		SetDummyImage();

		WebCamDevice[] devices = WebCamTexture.devices;
		
		if(devices.Length > 0)
		{
			string deviceName = string.Empty;
		
			// Walks devices from last to first and stops at the first whose facing matches
			// isSelfCamera. If none matches, deviceName ends as the first device's name.
			for(int i = devices.Length-1; i >= 0; i--)
			{
				deviceName = devices[i].name;
				
				if(devices[i].isFrontFacing == isSelfCamera)
				{
					break;
				}
			}
				
			if(isMinQuality == false)
			{
				webcamTexture = new WebCamTexture(deviceName, WidthPixel, HeightPixel, MacQualityFPS);
			}
			else
			{
				webcamTexture = new WebCamTexture(deviceName);
			}
			
			Debug.Log("DeviceName : " + deviceName);
				
			// This width, read right after construction, is the not-yet-ready baseline that
			// CheckCamera compares against.
			BaseWebCamWidth = webcamTexture.width;
			
			if(StartWhenActivated)
			{
				StartWebCam();
			}
		}
		
	}

	private void FixedUpdate()
	{
		//AutoRotation
		if(isWebCamPlaying && isAutoRotation)
		{
			DisplayTexture.transform.rotation = baseRotation *  Quaternion.AngleAxis(webcamTexture.videoRotationAngle, Vector3.forward);
		}
	}

	void OnDisable()
	{
		isWebCamPlaying = false;
	
		if(webcamTexture != null)
		{
			webcamTexture.Stop();
		}
	
		webcamTexture = null;
	}
	
	private void SetDummyImage()
	{
		if(DumyImg != null)
		{
			SetTextureOffset(DumyImg.renderer.material.mainTexture);		
			// Restoring from baseScale also drops any negative x left by mirroring.
			DisplayTexture.transform.localScale = new Vector3(baseScale.x, baseScale.y, baseScale.z);
		}
	}

	
	private void SetTextureOffset(Texture tex)
	{	
		//원본 이미지 기준 대비 (가로 / 세로) = 비율
		float imgSize = (float)tex.height / (float)tex.width;
		
		//플랜의 비율(가해세)
		float planeSize = baseScale.y / baseScale.x;
		
		float XtexSize = 1;
		float YtexSize = 1;
		
		float texOffsetX = 0;
		float texOffsetY = 0;
		
		// Each call sets one of Xoffset and Yoffset and zeroes the other. Here the full height is
		// kept and the width is cropped: a 640x480 feed on a square plane gives texWidth 480,
		// Xoffset 80, UV scale 0.75 and offset 0.125.
		if(planeSize >= imgSize)
		{
			texWidth =  (int)(tex.height * (baseScale.x / baseScale.y));
			texHeight = tex.height;
			
			Xoffset = (int)((tex.width - texWidth) * 0.5f);
			Yoffset = 0;
			
		
			XtexSize = baseScale.x / baseScale.y / ((float)tex.width / (float)tex.height);
			texOffsetX = (1 - XtexSize) * 0.5f;
		}
		else
		{
			// Otherwise the full width is kept and the height is cropped evenly top and bottom.
			// Xoffset, Yoffset, texWidth and texHeight give the pixel rectangle that GetSnapShot
			// copies.
			texWidth = tex.width;
			texHeight = (int)(tex.width * (baseScale.y / baseScale.x));
			
			Yoffset = (int)((tex.height - texHeight) * 0.5f);
			Xoffset = 0;

			YtexSize = baseScale.y / baseScale.x / ((float)tex.height / (float)tex.width);
			texOffsetY = (1 - YtexSize) * 0.5f;
		}
		
		DisplayTexture.renderer.material.mainTexture = tex;
		DisplayTexture.renderer.material.mainTextureScale = new Vector2(XtexSize, YtexSize);
		DisplayTexture.renderer.material.mainTextureOffset = new Vector2(texOffsetX, texOffsetY);
	}
	
	public void StartWebCam()
	{
		// The flag stays false until CheckCamera confirms a real frame size, so FixedUpdate and
		// GetSnapShot ignore the feed until then.
		isWebCamPlaying = false;
		webcamTexture.Play();
	
		// If Play did not start the texture, no check runs and isWebCamPlaying stays false.
		if(webcamTexture.isPlaying)
		{
			StartCoroutine("CheckCamera");
		}
	}

	IEnumerator CheckCamera()
	{
		float CheckTime = 0.0f;
		bool isReady = true;
	
		while(true)
		{
			//준비 완료
			if(webcamTexture.width > BaseWebCamWidth)
			{
				break;
			}
			
			CheckTime += Time.deltaTime;
			
			//시간만료
			if(CheckTime >= 10.0f)
			{
				// After 10 seconds of frame time the check gives up, leaving the dummy image in
				// place and isWebCamPlaying false.
				isReady = false;
				break;
			}
	
			yield return null;
		}
		
		if(isReady)
		{
			Debug.Log("webcamTexture size X : " + webcamTexture.width + ", Y : " + webcamTexture.height);
			
			SetTextureOffset(webcamTexture);
			
			if(isMirrorCamera)
			{
				bool isMirrored = webcamTexture.videoVerticallyMirrored;
				// Inside this branch isMirrorCamera is true, so ScaleX is -1 when the feed is not
				// vertically mirrored and 1 when it is.
				ScaleX = (isMirrored && !isMirrorCamera) || (!isMirrored && isMirrorCamera) ? -1.0f : 1.0f;
				
				DisplayTexture.transform.localScale = new Vector3(ScaleX * baseScale.x, baseScale.y, baseScale.z);
			}
			
			isWebCamPlaying = true;
		}
	}
	
	public void StopWebCam()
	{
		if(webcamTexture != null)
		{
			isWebCamPlaying = false;
			webcamTexture.Stop();
			SetDummyImage();
		}
	}

	public void PlayWebCam()
	{
		if(webcamTexture != null)
		{
			StartWebCam();
		}
	}

	public void PauseWebCam()
	{
		if(webcamTexture != null)
		{
			isWebCamPlaying = false;
			webcamTexture.Stop();
		}
	}

	public Texture2D GetSnapShot ()
	{
		Texture2D snap = new Texture2D(texWidth, texHeight, TextureFormat.ARGB32, true);
		
		// When the camera is not confirmed playing, the new texture is returned with no pixels
		// written.
		if(isWebCamPlaying)
		{
			Debug.Log("GetSnapShot");
			Texture2D croppedImage = new Texture2D(texWidth, texHeight, TextureFormat.ARGB32, true);
			
			// The crop rectangle comes from the last SetTextureOffset call, which CheckCamera ran
			// on the webcam texture.
			croppedImage.SetPixels(webcamTexture.GetPixels(Xoffset, Yoffset, texWidth, texHeight));
			croppedImage.Apply();
		
			for(int x = 0 ; x < snap.width ; x++)
			{
				for(int y = 0 ; y < snap.height ; y++)
				{
					if(isMirrorCamera)
					{
						// Reading from the right edge makes x 0 take the last column, which flips
						// the snapshot horizontally.
						snap.SetPixel(x, y, croppedImage.GetPixel(croppedImage.width - 1 - x,y));
					}
					else
					{
						snap.SetPixel(x, y, croppedImage.GetPixel(x, y));
					}
				}
			}
			
			snap.Apply();
		}
		
		return snap;
	}	
}
