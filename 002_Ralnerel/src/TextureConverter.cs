/*
 * Loads thumbnail textures from Resources: one method centre-crops a texture to a UI texture's
 * aspect ratio and assigns the result to it, the other returns a texture as loaded.
 */
using UnityEngine;

public class TextureConverter {
	// 추가적으로 파일명은 네이밍 룰 없이 사용.
	// 파일명을 불러와야 되기때문.
	public static Texture2D ThumbNailImageSet(UITexture texture,string pTextureStr)
	{
		Texture2D orgTexture = Resources.Load ("Texture/Category/" + pTextureStr) as Texture2D;
		
		if (orgTexture == null)
			return (Texture2D)texture.mainTexture;
		
		float xRate = (float)orgTexture.width / (float)orgTexture.height;
		float yRate = (float)texture.width / (float)texture.height;
		
		int startX = 0;
		int startY = 0;
		int width = 0;
		int height = 0;
		
		// Traced: a 400×200 source (ratio 2) for a 100×100 target (ratio 1) gives width 200,
		// height 200, startX 100 and startY 0, a centre square.
		if (xRate > yRate) {
			width = (int)(orgTexture.height * yRate);
			height = orgTexture.height;
			startX = (int)(orgTexture.width * 0.5f - width * 0.5f);
			startY = 0;
		} else {
			float xReverseRate = (float)orgTexture.height / (float)orgTexture.width;
			float yReverseRate = (float)texture.height / (float)texture.width;
			
			width = orgTexture.width;
			// Traced: a 200×400 source for a 100×50 target gives yReverseRate 0.5, width 200,
			// height 100 and startY 150.
			height = (int)(orgTexture.width * yReverseRate);
			startX = 0;
			startY = (int)(orgTexture.height * 0.5f - height * 0.5f);
		}
		Color[] pixel = orgTexture.GetPixels(startX,startY,width,height,0);
		// RGB24 has no alpha channel, so the crop drops transparency.
		Texture2D halfTex = new Texture2D (width, height, TextureFormat.RGB24, false);
		halfTex.SetPixels (pixel);
		halfTex.Apply ();
		
		texture.mainTexture = halfTex;
		
		return halfTex;
	}
	
	public static Texture2D ThumbNailImageOrigin(UITexture texture,string pTextureStr)
	{
		Texture2D orgTexture = Resources.Load ("ThumbnailIcon/" + pTextureStr) as Texture2D;
		
		if (orgTexture == null)
			return (Texture2D)texture.mainTexture;
		
		// Unlike the cropping method, this does not assign the texture to the UI element.
		return orgTexture;
	}
	
	public static void UnloadUnusedAssets()
	{
		Resources.UnloadUnusedAssets ();
	}
}
