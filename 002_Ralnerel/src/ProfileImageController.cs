/*
 * Scene singleton that downloads an image url over HTTP and adds the texture to the shared image
 * pool under that url. Instance is set in Awake, so it reads null before then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProfileImageController : MonoBehaviour {

	WWW www;

    private static ProfileImageController instance;
    public static ProfileImageController Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
    }

	public WWW ImageDownLoadApi (string url)
	{
		if (string.IsNullOrEmpty (url))
			return www;
						
		string strUrl = "http://" + url;
		Debug.Log (strUrl);
		www = new WWW (strUrl);					
		StartCoroutine (WaitForRequestTypeImageUrl (www, url));
		return www;
	}

	IEnumerator WaitForRequestTypeImageUrl (WWW www, string url)
	{
		
		// The texture is pooled only when the request succeeded.
		yield return www;
		Debug.Log("통신끝 : " + url);
		if (string.IsNullOrEmpty (www.error))
			Ralnerel.Util.ImageObjectPool.Add (url, www.texture);
	}	  
}
