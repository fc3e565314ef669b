/*
 * Shows a live webcam feed on monitorQuad and, after btn_Camera is clicked, grabs one still from
 * cam, shows it on picQuad and then shuts the feed and this object down. ActionStart hides the
 * button and restarts TimeCheck. TimeCheck waits delayTime while bActionStart is set, then starts
 * TakeSnapShot once and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class CaptureInWebCam : MonoBehaviour {
	public Camera cam;
	public GameObject monitorQuad;
	public GameObject picQuad;
	public GameObject btn_Camera;
	public float delayTime;
	protected float textureWidth;
	protected float textureHeight;
	protected WebCamTexture webCamTexture;
	bool bActionStart;
	// Use this for initialization
	void Start () {
		textureWidth=cam.pixelWidth;
		textureHeight=cam.pixelHeight;
		
		bool isFrontFacing=true;
		
		// The first front-facing device is used at once. If there is none, each other device
		// overwrites webCamTexture in turn, so the last listed one is used: devices [back A, back
		// B] give B.
		for ( int i = 0 ; i < WebCamTexture.devices.Length ; i++) { 
			if(WebCamTexture.devices[i].isFrontFacing){
				webCamTexture=new WebCamTexture(WebCamTexture.devices[i].name, (int)textureWidth, (int)textureHeight,30);
				isFrontFacing=true;
				break;
			}else{
				webCamTexture=new WebCamTexture(WebCamTexture.devices[i].name, (int)textureWidth, (int)textureHeight,30);
				isFrontFacing=false;
			}
		}
		webCamTexture.Play();
		monitorQuad.renderer.material.mainTexture=webCamTexture;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0)){
			Ray ray=cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)){
				if(hit.transform.gameObject==btn_Camera){
					ActionStart();
				}
			}
		}
	}
	IEnumerator TimeCheck(){
		while(true){
			if(bActionStart){
				yield return new WaitForSeconds(delayTime);
				StartCoroutine("TakeSnapShot");
				bActionStart=false;
			}
			yield return null;
		}
	}
	void ActionStart(){
		btn_Camera.SetActive(false);
		bActionStart=true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	IEnumerator TakeSnapShot(){
		// Waiting for the end of the frame lets ReadPixels copy the finished image, taken from the
		// lower-left corner of the screen.
		yield return new WaitForEndOfFrame();
		cam.Render();
		
		int width=Mathf.FloorToInt(textureWidth);
		int height=Mathf.FloorToInt(textureHeight);
		
		Texture2D destTex=new Texture2D(width, height,TextureFormat.RGB24,false);
		destTex.ReadPixels(new Rect(0,0, width, height),0,0, false);
		destTex.Apply();
		
		byte[] jpgBytes=destTex.EncodeToJPG();
		destTex.LoadImage(jpgBytes);
		monitorQuad.SetActive(false);
		picQuad.SetActive(true);
		picQuad.renderer.material.mainTexture=destTex;
		yield return new WaitForSeconds(0.5f);
		webCamTexture.Stop();
		gameObject.SetActive(false);
	}
}
