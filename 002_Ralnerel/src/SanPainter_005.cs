/*
 * Paints a brush texture into a runtime copy of a base texture, driven either by touch-drags or by
 * the GuidePen position. Update picks one of three modes: hint, guide, or free painting. Free
 * painting runs only when paintable, proceed and brushTexture allow it. Each paint step blends the
 * brush into the copy around the hit's pixel coordinate. When a stroke, hint or guide ends, the
 * code adds the count of pixels with alpha above 0.6 to _count. Pen effect, draw sound and
 * touch-wait changes are reported to GameController.
 */
using System;
using UnityEngine;

public class SanPainter_005 : MonoBehaviour
{
	public GameController_005_C3_game GameController;
	
	public GameObject objectToBePainted;
	public Texture2D baseTexture_Tex;
	public Texture2D baseTexture_Tex_Used;
	
	Color[] brushUV_Col;
	public Texture2D brushTexture;
	public GameObject GuidePen;
	
	public float brushOpacity=0.5f;

	Vector2 pixelUV_Tex;
	public Color colour=Color.blue;
	
	public bool paintable=false;
	public bool GuideStart=false;
	public bool GuideEnd=false;
	public bool HintStart=false;
	public bool HintEnd=false;
	
	Vector3 lastMousePosition=Vector3.zero;
	Vector3 currentMousePosition=Vector3.zero;
	
	bool proceed;
	bool areaCheck;
	
	int i;
	int j;
	/// <summary>
	/// Running total of pixels with alpha above 0.6, summed at every stroke or guide end; only
	/// BrushInit resets it.
	/// </summary>
	public int _count;
	public int draw_count;
	public Vector2 Offset;
	
	void Start ()
	{
		paintable = false;
		GuideStart = false;
		GuideEnd = false;
		HintStart = false;
		HintEnd = false;
		
		CreatePaintPanel();
	}
	
	public void CreatePaintPanel()
	{
		baseTexture_Tex_Used=null;
		// Painting works on this copy, so baseTexture_Tex itself is left unpainted; the copy then
		// becomes the object's shared material texture.
		baseTexture_Tex_Used=Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
		
		BrushInit();
		
		if(baseTexture_Tex_Used!=null)
		{
			objectToBePainted.renderer.sharedMaterial.mainTexture=baseTexture_Tex_Used;
			proceed=true;
		}
		else
		{
			print("The Object That You Wanted To Paint On " +
					"Does Not Have A Main Texture Applied. Please Add One.");
			proceed=false;
			return;
		}				
	}
	
	void BrushInit()
	{
		brushUV_Col=null;
		// Holds one blended colour for each brush pixel, laid out row by row.
		brushUV_Col=new Color[brushTexture.width*brushTexture.height];
		_count = 0;
	}
	
    // Update is called once per frame
    void Update ()
    {
		if(HintStart)
		{
			if(HintEnd)
			{
				// The hint flow sets HintEnd to finish: the count runs once, both flags clear, and
				// Update falls back to the other modes next frame.
				for(int a = 0;a < baseTexture_Tex_Used.height;a++)
				{
					for(int b = 0;b < baseTexture_Tex_Used.width;b++)
					{
						if(baseTexture_Tex_Used.GetPixel(b,a).a > 0.6f)
						{
							_count = _count + 1;	
						}
					}
				}
				HintStart = false;
				HintEnd = false;
			}
			
			if(DetectGuideStartTex())
			{      
				PaintBrushCol((int)pixelUV_Tex.x,(int)pixelUV_Tex.y,brushTexture);
			}				
		}
		else if(GuideStart)
		{
			if(GuideEnd)
			{
				for(int a = 0;a < baseTexture_Tex_Used.height;a++)
				{
					for(int b = 0;b < baseTexture_Tex_Used.width;b++)
					{
						if(baseTexture_Tex_Used.GetPixel(b,a).a > 0.6f)
						{
							_count = _count + 1;	
						}			
					}
				}
				GuideStart = false;
				GuideEnd = false;
			}
			
			if(DetectGuideStartTex())
			{      
				PaintBrushCol((int)pixelUV_Tex.x,(int)pixelUV_Tex.y,brushTexture);
			}				
		}
		else
		{
			if(!paintable)
				return;
			
			if(!proceed)
				return;
			
			if(brushTexture == null)
				return;


			// Check for registered touches	
			if(TouchAndDrag.IsTouchDown())
			{
				GameController.IsActiveEffectPen(true, 0.01f);
				
				// Seeds both positions with the touch point so the first drag frame moves the pen
				// by zero.
				lastMousePosition=TouchAndDrag.GetScreenPoint();
				currentMousePosition=TouchAndDrag.GetScreenPoint();

				RaycastHit _hitOut;

				Ray _rayIn = camera.ScreenPointToRay(new Vector3(TouchAndDrag.GetScreenPoint().x+Offset.x,TouchAndDrag.GetScreenPoint().y+Offset.y,TouchAndDrag.GetScreenPoint().z));

				if(Physics.Raycast(_rayIn, out _hitOut, Mathf.Infinity))
				{
					GuidePen.transform.position = _hitOut.point;
					GameController.ActiveDrawSound(true);
				}
			}
			
			// Counts the whole texture on touch release; at 512x512 that is 262,144 GetPixel
			// calls.
			if(TouchAndDrag.IsTouchUp())
			{
				for(int a = 0;a < baseTexture_Tex_Used.height;a++)
				{
					for(int b = 0;b < baseTexture_Tex_Used.width;b++)
					{
						if(baseTexture_Tex_Used.GetPixel(b,a).a > 0.6f)
						{
							_count = _count + 1;	
						}
					}						
				}
				
				GameController.IsActiveEffectPen(false, 0.1f);
				GameController.ActiveDrawSound(false);
			}
			
			if(DetectPaintableTex())
			{      
				PaintBrushCol((int)pixelUV_Tex.x,(int)pixelUV_Tex.y,brushTexture);
			}	
		}		
    }
	
	/// <summary>
	/// Blends first and writes second. The fields i and j index brushUV_Col and are reset to 0 at
	/// the end for the next call.
	/// </summary>
	void PaintBrushCol(int x, int y,Texture2D texture)
	{
		if (!areaCheck)
		{
			for (int uvy = 0; uvy < texture.height; uvy++)
			{
				for(int uvx=0; uvx < texture.width; uvx++)
				{
					// With brush alpha 1 and opacity 0.5, the result is half colour and half the
					// existing pixel; brush alpha 0 leaves the pixel as it was.
					brushUV_Col[i]  = colour * texture.GetPixel(uvx,uvy).a * brushOpacity +  
										baseTexture_Tex_Used.GetPixel(x-texture.width/2+uvx,y-texture.height/2+uvy) * (1-texture.GetPixel(uvx,uvy).a * brushOpacity); 
					
					i++;
				}	
			}
			
			for (int uvy = 0; uvy < texture.height; uvy++)
			{
				for(int uvx=0; uvx < texture.width; uvx++)
				{
					// A 32x32 brush at (100,50) covers x 84 to 115 and y 34 to 65; pixels outside
					// the texture are skipped.
					int px = x - texture.width/2 + uvx;
					int py = y + uvy - texture.height/2;
					if(px >= 0 && px < baseTexture_Tex_Used.width && py >= 0 && py < baseTexture_Tex_Used.height)
						baseTexture_Tex_Used.SetPixel(px, py, brushUV_Col[j]);
					j++;
				}	
			}
		}
		
		baseTexture_Tex_Used.Apply();
		areaCheck=false;
		i = 0;
		j = 0;
	}
	
	void PaintBaseTextureAll()
	{
		for (int uvy = 0; uvy < baseTexture_Tex_Used.height; uvy++)
		{
			for(int uvx=0; uvx < baseTexture_Tex_Used.width; uvx++)
			{
				baseTexture_Tex_Used.SetPixel(uvx, uvy, colour);
			}	
		}
		baseTexture_Tex_Used.Apply();
	}
	
	bool DetectPaintableTex()
	{
		// Check for registered touches
		if(!TouchAndDrag.IsTouchDrag())
			return false;
		
		// Moves the pen by the world-space gap between the last two touch positions, measured at
		// the pen's own depth, before those positions update.
		GuidePen.transform.position += camera.ScreenToWorldPoint(
			new Vector3(currentMousePosition.x,currentMousePosition.y,camera.WorldToScreenPoint(GuidePen.transform.position).z)) - camera.ScreenToWorldPoint(new Vector3(lastMousePosition.x,lastMousePosition.y,camera.WorldToScreenPoint(GuidePen.transform.position).z));
	
		lastMousePosition=currentMousePosition;
		currentMousePosition = TouchAndDrag.GetScreenPoint();
		
		RaycastHit _hitOut;
		
		Ray _rayIn = camera.ScreenPointToRay(new Vector3(TouchAndDrag.GetScreenPoint().x+Offset.x,TouchAndDrag.GetScreenPoint().y+Offset.y,TouchAndDrag.GetScreenPoint().z));
		
		// Hits on other colliders are ignored; textureCoord needs a MeshCollider.
		if(Physics.Raycast(_rayIn, out _hitOut, Mathf.Infinity) && _hitOut.collider.gameObject == objectToBePainted)
		{
			Debug.DrawLine (_rayIn.origin, _hitOut.point);
			
			if(baseTexture_Tex_Used==null)
				return false;
			
			pixelUV_Tex=_hitOut.textureCoord;
			
			// Turns UV into pixels: UV (0.25, 0.5) on a 512x256 texture becomes (128, 128).
			pixelUV_Tex.x*=baseTexture_Tex_Used.width;
			pixelUV_Tex.y*=baseTexture_Tex_Used.height;
			
			GameController.IsActiveTouchWait(false);
			return true;
		}
		else
			return false;
	}
	
	/// <summary>
	/// Casts from the pen's screen position and accepts a hit on any collider, unlike the
	/// free-paint check.
	/// </summary>
	bool DetectGuideStartTex()
	{
		
		RaycastHit _hitOut;
		
		Vector3 _dist = camera.WorldToScreenPoint(GuidePen.transform.position);
		_dist.z = 0;
		Ray _rayIn = camera.ScreenPointToRay(_dist);
		
		if(Physics.Raycast(_rayIn, out _hitOut, Mathf.Infinity))
		{
			Debug.DrawLine (_rayIn.origin, _hitOut.point);
			
			if(baseTexture_Tex_Used==null)
				return false;
			
			pixelUV_Tex=_hitOut.textureCoord;
			
			pixelUV_Tex.x*=baseTexture_Tex_Used.width;
			pixelUV_Tex.y*=baseTexture_Tex_Used.height;
			
			return true;
		}
		else
			return false;
	}
}
