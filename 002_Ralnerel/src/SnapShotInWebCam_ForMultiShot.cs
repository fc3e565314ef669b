/*
 * Shows a live webcam feed on monitorQuad and captures delayed snapshots onto a row of picture
 * quads. Init must run first, because it sizes the texture, sets the per-platform quad scales and
 * starts the camera. ActionStart restarts the TimeCheck loop, which starts TakeSnapShot after
 * delayTime, and each snapshot fills the next pictureQuads entry.
 */
using UnityEngine;
using System.Collections;

public class SnapShotInWebCam_ForMultiShot : MonoBehaviour
{
	public GameObject[] pictureQuads;
	int takeNumber;
	
    public Camera cam;
    public GameObject monitorQuad;
	public float delayTime;
	
	public bool isUseCustomRatio;
	public Vector2 customRatio;
    
    protected Vector3 landScapeLeftLocalScale;
    protected Vector3 landScapeRightLocalScale;
	protected float textureWidth;
	protected float textureHeight;
	
	protected WebCamTexture webCamTexture;
	private bool bActionStart;



	public GameObject picFrame;


	// Use this for initialization
	void Start () {
	}
	
	void Init ()
	{
		if(isUseCustomRatio){
			// used by Curren UI vertical resolution(latest update : [720 : 1280])
			textureWidth	= cam.pixelHeight * customRatio.x / customRatio.y;
			// For example, a 720-pixel-high camera with customRatio (4, 3) gives a 960×720
			// texture.
			textureHeight	= cam.pixelHeight; 
		}else{
			textureWidth	= cam.pixelWidth;	// wrong
			textureHeight	= cam.pixelHeight;	//wrong
		}
				
		if (Application.platform == RuntimePlatform.Android) {
			// 100% Checked in Device
			
			landScapeLeftLocalScale = new Vector3(-1 * textureWidth / textureHeight * cam.orthographicSize * 2, cam.orthographicSize * 2, 1);
			// The quad spans twice orthographicSize in height, with its width scaled by the
			// texture aspect, and the sign flips set the orientation for each landscape side. On
			// other platforms both scales stay zero.
			landScapeRightLocalScale = new Vector3(textureWidth / textureHeight * cam.orthographicSize * 2, -1 * cam.orthographicSize * 2, 1);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            // 100% Checked in Device			
			
			landScapeLeftLocalScale = new Vector3(textureWidth / textureHeight * cam.orthographicSize * 2, -1 * cam.orthographicSize * 2, 1);
			landScapeRightLocalScale = new Vector3(-1 * textureWidth / textureHeight * cam.orthographicSize * 2, cam.orthographicSize * 2, 1);
		}
		
		monitorQuad.transform.localScale = landScapeLeftLocalScale;
		
		// find a camera device facing front
		for(int i=0; i<WebCamTexture.devices.Length; i++){
			
			// The first front-facing device wins, and if none faces front, the last one listed is
			// used.
			if(WebCamTexture.devices[i].isFrontFacing){
				webCamTexture = new WebCamTexture(WebCamTexture.devices[i].name, (int)textureWidth, (int)textureHeight, 30);

				break;
			}else{
				webCamTexture = new WebCamTexture(WebCamTexture.devices[i].name, (int)textureWidth, (int)textureHeight, 30);
			}
		}
		
		
		webCamTexture.Play();
		monitorQuad.renderer.material.mainTexture = webCamTexture;
		
		takeNumber = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Screen.orientation == ScreenOrientation.LandscapeLeft && gameObject.transform.localScale != landScapeLeftLocalScale)
        {
            monitorQuad.transform.localScale = landScapeLeftLocalScale;
			Debug.Log("left");
        }
        else if(Screen.orientation == ScreenOrientation.LandscapeRight && gameObject.transform.localScale != landScapeRightLocalScale)
        {
            monitorQuad.transform.localScale = landScapeRightLocalScale;
			Debug.Log("right");
        }
	}
	
	IEnumerator TimeCheck() {
		
		
		while(true) {				
			// Checks the flag every frame, and once it is set, waits delayTime, starts one
			// snapshot and clears the flag.
			if(bActionStart) {
				yield return new WaitForSeconds(delayTime);
				StartCoroutine("TakeSnapShot");
			
				bActionStart = false;
			}
			
			yield return null;
		}
	}
	
	void ActionStart () {
		
			bActionStart = true;
			// Restarting the loop means a second request within delayTime cancels the pending wait
			// and starts it over.
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
	}	
	
	IEnumerator TakeSnapShot() {
		// Hidden before the render so the capture does not include it.
		picFrame.SetActive(false);
		
		// ReadPixels has to run after the frame has finished rendering.
		yield return new WaitForEndOfFrame();
		
		// this camera render itself valid
		cam.Render();
		
		// make Texture2D with taked screen
		Texture2D snapShot = new Texture2D((int)textureWidth, (int)textureHeight, TextureFormat.ARGB32, true);
		// Reads a strip textureWidth wide, centred horizontally. For example, pixelWidth 1280 and
		// textureWidth 960 start the strip at x 160.
		snapShot.ReadPixels(new Rect((cam.pixelWidth - textureWidth) * 0.5f, 0, textureWidth, textureHeight), 0, 0, false);
		snapShot.Apply();
				
		// show picture quad with snapped screen		
		pictureQuads[takeNumber].SetActive(true);
		pictureQuads[takeNumber].renderer.material.mainTexture = snapShot;
		// Each capture takes the next quad, so pictureQuads needs an entry for every snapshot
		// since Init.
		takeNumber ++;
		
		yield return new WaitForSeconds(0.000f);
	}
	
	void WebCamPlay(){
		if(!webCamTexture.isPlaying){
			webCamTexture.Play();
		}
	}
	
	void WebCamStop(){
		// Returns early if Init has not yet created the texture.
		if(webCamTexture == null) {
			Debug.Log("webCamTexture null!!!!!!!!");
			return;
		}
		
		if(webCamTexture.isPlaying){
			webCamTexture.Stop();
		}
	}
}
