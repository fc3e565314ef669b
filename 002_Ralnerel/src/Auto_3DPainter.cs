/*
 * Stamps a brush texture into a private copy of a target object's main texture, either where the
 * mouse ray hits that object or at a point taken from another object's position. Init must run
 * after the controllers have filled in the public fields: it clones baseTexture_Tex, puts the
 * clone on the target's shared material and sets proceed, without which Update does nothing. While
 * enableTough is on, Update paints each frame the left button is held, and counts strongly opaque
 * pixels on release. Setting autoEnable requests one stamp at crayonTopDraw on the next Update.
 */
using UnityEngine;


public class Auto_3DPainter : MonoBehaviour 
{
	
	public bool enableTough = false;
	public GameObject objectToBePainted = null;
	public Texture2D baseTexture_Tex = null;
	public GameObject crayonTopDraw = null;
	Color[] brushUV_Col;
	public Texture2D brushTexture = null;
	public float brushOpacity = 0.0f;
	Vector2 pixelUV_Tex;
	public Color colour;
	bool proceed = false;
	bool areaCheck = false;
	int i;
	int j;
	int changeCount;
	
	
	public bool autoEnable = false;
	Vector2 paintOffset = Vector2.zero;
	public Vector2 offSet = Vector2.zero;
	
	void Start () 
	{
		Init();
	}
	
	public void Init()
	{
		
		// Init reads brushTexture's size before anything else, so brushTexture must be assigned
		// before Init is called; the buffer holds one blended colour per brush texel.
		brushUV_Col = new Color[brushTexture.width* brushTexture.height];
	
		// Instantiate clones the texture, so SetPixel calls change the clone and not the texture
		// asset that was assigned.
		baseTexture_Tex = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
		
		if(baseTexture_Tex != null)
		{

			
			if(objectToBePainted == null)  return;

			// Because this is the shared material, every renderer using that material shows the
			// painted clone.
			objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
			proceed = true;
		}
		
		else
		{
			print ("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");
			proceed = false;
			return;
		}
		
	}
	
	void Update () 
	{
		if(!proceed) return;
		if(brushTexture == null) return;
		
		if(enableTough)
		{
			// DetectPaintableTex also stores the hit point in pixelUV_Tex as a side effect, which
			// PaintBrushCol then reads.
			if (DetectPaintableTex() == true) 
			{
				PaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
			}
			
			if(Input.GetMouseButtonUp(0))
			{

				// Reads every texel, for example 65,536 GetPixel calls for a 256x256 texture, and
				// only on the frame the button is released.
				for(int height = 0; height <baseTexture_Tex.height; height++)
				{
					for(int width = 0; width <baseTexture_Tex.width; width++)
					{
						if(baseTexture_Tex.GetPixel(width, height).a >0.7f)
						{
							changeCount ++;	
						}
					}
				}

				
				
				if(changeCount > 20000)
				{
					Debug.Log("Clear");
				}

				Debug.Log("changeCount : "+changeCount);
				// Reset so the next release counts from zero instead of adding to this total.
				changeCount = 0;
			}
		}

		if(autoEnable)
		{
			// Cleared before painting, so each time autoEnable is set it produces exactly one
			// stamp.
			autoEnable = false;

			autoPositionDelay();
		}
		
		
	}
	
	void PaintBrushCol(int x, int y, Texture2D texture)
	{
		// areaCheck is false on every path here, so the block always runs.
		if(areaCheck == false)
		{
			// First pass blends into the buffer: colour*a*opacity + base*(1 - a*opacity); with
			// brush alpha 1 and opacity 0.5 the result is half paint, half old pixel. The brush is
			// centred on (x, y), so a 32x32 brush at (100,100) covers 84..115 on each axis.
			for(int height = 0; height <texture.height; height++)
			{
				for(int width = 0; width <texture.width; width++)
				{
					brushUV_Col[i] = colour*texture.GetPixel(width, height).a*brushOpacity + baseTexture_Tex.GetPixel(x - (texture.width/2) + width, y - (texture.height/2) + height)*(1.0f - texture.GetPixel(width, height).a*brushOpacity);
					i++;
				}
			}

			for(int height = 0; height <texture.height; height++)
			{
				for(int width = 0; width <texture.width; width++)
				{
					int px = x - (texture.width/2) + width;
					int py = y + height - (texture.height/2);
					// Only texels inside the texture are written, but j still advances so buffer
					// entries stay matched to brush texels.
					if(px >= 0 && px < baseTexture_Tex.width && py >= 0 && py < baseTexture_Tex.height)
						baseTexture_Tex.SetPixel(px, py, brushUV_Col[j]);
					j++;
				}
			}
		}

		// Apply uploads the changed pixels; without it the SetPixel writes would not appear on
		// screen.
		baseTexture_Tex.Apply();
		areaCheck = false;
		// i and j are fields, so they must return to zero before the next stamp indexes the buffer
		// again.
		i = 0;
		j = 0;
		
	}

	void autoPositionDelay()
	{
		// The world x and y of crayonTopDraw plus 0.5 are used directly as texture coordinates; a
		// position of (0,0) gives (0.5,0.5), the centre of the texture.
		Vector3 tempNumera = new Vector3(crayonTopDraw.transform.position.x + 0.5f, crayonTopDraw.transform.position.y + 0.5f, crayonTopDraw.transform.position.z);
		AutoPaint(tempNumera);
	}
	
	public void AutoPaint(Vector3 autoPoint) 
	{
		pixelUV_Tex = new Vector2(autoPoint.x, autoPoint.y);
		pixelUV_Tex.x *= baseTexture_Tex.width;
		pixelUV_Tex.y *= baseTexture_Tex.height;
		
		AutoPaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
		
		
	}
	
	
	/// <summary>
	/// Single-pass form of PaintBrushCol: each texel is blended and written in the same iteration,
	/// using j as the buffer index.
	/// </summary>
	void AutoPaintBrushCol(int x, int y, Texture2D texture)
	{
		if(areaCheck == false)
		{
			
			for(int height = 0; height <texture.height; height++)
			{
				for(int width = 0; width <texture.width; width++)
				{
					brushUV_Col[j] = colour*texture.GetPixel(width, height).a*brushOpacity + baseTexture_Tex.GetPixel(x - (texture.width/2) + width, y - (texture.height/2) + height)*(1.0f - texture.GetPixel(width, height).a*brushOpacity);
					int px = x - (texture.width/2) + width;
					int py = y + height - (texture.height/2);
					if(px >= 0 && px < baseTexture_Tex.width && py >= 0 && py < baseTexture_Tex.height)
						baseTexture_Tex.SetPixel(px, py, brushUV_Col[j]);
					j++;
				}
			}
		}
		
		baseTexture_Tex.Apply();
		areaCheck = false;
		i = 0;
		j = 0;
	}
	
	bool DetectPaintableTex() 
	{
		if (!Input.GetMouseButton (0))
			return false;
		
		RaycastHit hit;
		
		// camera is the Camera on this component's own object, so the script must sit on a camera.
		// offSet is subtracted from the mouse x but added to the mouse y.
		Ray ray = camera.ScreenPointToRay (new Vector3 (Input.mousePosition.x - offSet.x, Input.mousePosition.y + offSet.y, 0));
		if (Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.collider.gameObject == objectToBePainted)
		{
			Debug.DrawLine (ray.origin, hit.point);
			
			if(baseTexture_Tex == null) return false;
			// textureCoord is in the 0..1 range, so multiplying by the texture size turns it into
			// pixel coordinates, e.g. 0.25 on a 512-wide texture gives x 128.
			pixelUV_Tex = hit.textureCoord;
			pixelUV_Tex.x *= baseTexture_Tex.width;
			pixelUV_Tex.y *= baseTexture_Tex.height;
			return true;
		}
		
		else
			return false;
	}
	
}
