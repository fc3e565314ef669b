/*
 * Paints onto a copy of baseTexture_Tex shown on objectToBePainted, stamping brushTexture in the
 * current colour wherever a ray from this object's camera meets the surface. Three modes are
 * checked in order. Hint mode and guide mode paint under GuidePen wherever it has been moved.
 * Otherwise, while paintable is set, painting follows the player's touch and drag. When a stroke
 * or a guided pass ends, pixels with alpha above 0.6 are added to _count and the colour moves to
 * the next palette entry. Touch down, drag and release each trigger calls on GameController.
 */
using UnityEngine;
using System;

public class SanPainter_008 : MonoBehaviour
{
	public GameController_008_c3_game GameController;

	public GameObject objectToBePainted;						// The object that you wish to paint on.
	public Texture2D baseTexture_Tex;							// Original texture.  Doesn't change.
	public Texture2D baseTexture_Tex_Used;					// This is where all the paint gets applied.
	private Color[] brushUV_Col;								// The colour array after update.
	
	public Texture2D brushTexture;							// Texture of the paint brush.
	public GameObject GuidePen;
	public float brushOpacity;								// How visible the brush Texture is going to appear on the object.

	private Vector3 lastMousePosition = Vector3.zero;		// Previous touch position.
	private Vector3 currentMousePosition = Vector3.zero;	// Current touch position.

	private Vector2 pixelUV_Tex;								// The main UV coord.

	public Color[] colour;									// Brush's colour.
	public int colorIndex;

	public bool paintable;

	public bool GuideStart;
	public bool GuideEnd;
	
	public bool HintStart;
	public bool HintEnd;

	private bool proceed;
	private bool areaCheck;
	private bool isMove;

	private int i;
	private int j;
	public int _count;
	public int draw_count;

	public Vector2 Offset;
	
	void Start() 
	{
		paintable = false;
		
		GuideStart = false;
        GuideEnd = false;
		HintStart = false;
        HintEnd = false;
		isMove = false;

		CreatePaintPanel();
	}

	public void CreatePaintPanel()
	{
		baseTexture_Tex_Used = null;
		// Working on an instantiated clone leaves baseTexture_Tex unchanged, and the clone
		// replaces the shared material's main texture.
		baseTexture_Tex_Used = Instantiate( baseTexture_Tex, Vector3.zero, Quaternion.identity ) as Texture2D;
		BrushInit();
		
		if( baseTexture_Tex_Used != null )
		{		
			objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex_Used;
			proceed = true;
		}
		else
		{
			print( "The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One." );
			proceed = false;
			return;
		}
	}
	
	public void SetPainterStart()
	{
		brushOpacity = 0.9f;
		paintable = true;
	}
	
	public void SetPainterEnd()
	{
		paintable = false;
	}

	public void SetGuideStart(bool isChangeColor)
	{
		if(isChangeColor)
		{
			ChangeColor();
		}
		brushOpacity = 0.9f;
		GuideStart = true;
        GuideEnd = false;
	}
	
	public void SetGuideEnd()
	{
		GuideEnd = true;
        ChangeColor();
	}
	
	public void SetHintStart()
	{
		brushOpacity = 0.9f;
		HintStart = true;
        HintEnd = false;
	}
	
	public void SetHintEnd()
	{
		HintEnd = true;
        ChangeColor();
	}
	
	public void ChangeColor()
	{
		// Cycles through the palette. For example, with three colours, index 2 steps to 3, which
		// equals the length and wraps to 0.
		if((colorIndex += 1) == colour.Length)
		{
			colorIndex = 0;
		}
	}
    void BrushInit()
	{
		brushUV_Col = null;
		// Holds one blended colour per brush pixel; for example, a 32 by 32 brush needs 1024
		// entries. PaintBrushCol fills and then consumes this buffer.
		brushUV_Col = new Color[brushTexture.width * brushTexture.height];
		_count = 0;
		
		
			Debug.Log("BrushInit :: brushTexture width=" + brushTexture.width + " height=" + brushTexture.height + " baseTexture_Tex_Used Width=" + baseTexture_Tex_Used.width + " Height=" + baseTexture_Tex_Used.height );
	}
	
	void Update() 
	{
		if( HintStart )
		{
			if(HintEnd)
			{
				for(int y = 0; y < baseTexture_Tex_Used.height; y++)
				{
					for(int x = 0; x < baseTexture_Tex_Used.width; x++)
					{
						if(baseTexture_Tex_Used.GetPixel(x, y).a > 0.6f)
						{
							++_count;
						}
					}
				}
				HintStart = false;
				HintEnd = false;
			}

			if( DetectGuideStartTex() == true ) {
				PaintBrushCol( (int) pixelUV_Tex.x, (int) pixelUV_Tex.y, brushTexture );
			}
		}
		else if( GuideStart )
		{
			if(GuideEnd)
			{
				for(int y = 0; y < baseTexture_Tex_Used.height; y++)
				{
					for(int x = 0; x < baseTexture_Tex_Used.width; x++)
					{
						if(baseTexture_Tex_Used.GetPixel(x, y).a > 0.6f)
						{
							++_count;
						}
					}
				}
				GuideStart = false;
				GuideEnd = false;
			}

			if( DetectGuideStartTex() == true ) {
				PaintBrushCol( (int) pixelUV_Tex.x, (int) pixelUV_Tex.y, brushTexture );
			}
		}
		else
		{
			if( paintable == false )
				return;
			
			if( proceed == false )
				return;
			
			if( brushTexture == null )
				return;
			
			// A new stroke starts only when the touch lands on objectToBePainted. isMove then
			// marks the stroke, so the release is handled once.
			if(isMove == false && TouchAndDrag.IsTouchDown())
			{
            	this.GameController.DeActiveEffHand_Touch ();
				lastMousePosition = TouchAndDrag.GetScreenPoint();
				currentMousePosition = TouchAndDrag.GetScreenPoint();
				RaycastHit hit;
				Ray ray = camera.ScreenPointToRay(new Vector3(TouchAndDrag.GetScreenPoint().x + Offset.x, TouchAndDrag.GetScreenPoint().y + Offset.y, TouchAndDrag.GetScreenPoint().z));
				if( Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					if(hit.transform.gameObject == objectToBePainted)
					{
						GuidePen.transform.position = SetBrushPoint(true, hit.point);
						GuidePen.GetComponentInChildren<ActorChar>().LoopAction(1, false);
						isMove = true;
					}
				}
			}
			
			// On release, the pixel count, the colour change and DrawLineEnd run once per stroke,
			// and then isMove is cleared.
			if( isMove && TouchAndDrag.IsTouchUp() )
			{
				for(int y = 0; y < baseTexture_Tex_Used.height; y++)
				{
					for(int x = 0; x < baseTexture_Tex_Used.width; x++)
					{
						if(baseTexture_Tex_Used.GetPixel(x, y).a > 0.6f)
						{
							++_count;
						}
					}
				}
				
    			GuidePen.GetComponentInChildren<ActorChar>().Action(1, false, null);
				ChangeColor();
			    this.GameController.DrawLineEnd ();
				isMove = false;
			}
			
			if( DetectPaintableTex() == true ) {
				PaintBrushCol( (int) pixelUV_Tex.x, (int) pixelUV_Tex.y, brushTexture );
			}
		}
	}


	Vector3 SetBrushPoint( bool isHitToBrush, Vector3 posPen )
    { 
		// Shifts the pen by half its model's bounds, upward and toward negative z, so that it sits
		// off the hit point. Passing false applies the opposite shift, which recovers the surface
		// point from the pen position.
		if(isHitToBrush) {
			posPen.y += GuidePen.transform.GetChild(0).GetChild(0).renderer.bounds.size.y/2;
			posPen.z -= GuidePen.transform.GetChild(0).GetChild(0).renderer.bounds.size.z/2;
		}
		else {
			posPen.y -= GuidePen.transform.GetChild(0).GetChild(0).renderer.bounds.size.y/2;
			posPen.z += GuidePen.transform.GetChild(0).GetChild(0).renderer.bounds.size.z/2;
		}
		return posPen;
    }
	
	void PaintBrushCol( int x, int y, Texture2D texture )
    {
		if(!areaCheck)
		{
			for(int v = 0; v < texture.height; ++v )
			{
				for(int u = 0; u < texture.width; ++u )
				{
					// Each pixel is blended as the brush colour times brush alpha times opacity,
					// plus the existing pixel times the remainder. For example, alpha 1 and
					// opacity 0.9 give 90% new colour and 10% old. The stamp is centred on (x, y),
					// and i walks the buffer in the same row order that j follows when writing.
					brushUV_Col[i] = colour[colorIndex] * texture.GetPixel( u, v ).a * brushOpacity +
						baseTexture_Tex_Used.GetPixel( x - texture.width / 2 + u, y - texture.height / 2 + v ) * 
							(1 - texture.GetPixel( u, v ).a * brushOpacity);
					++i;
				}
			}
			
			var oldX = new int();
			var oldY = new int();
			
			for(int v = 0; v < texture.height; ++v ) {
				for(int u = 0; u < texture.width; ++u ) {
					oldX = x - texture.width / 2 + u;
					oldY = y + v - texture.height / 2;
					
					// Only in-bounds pixels are written, so a stamp near an edge is clipped. j
					// still advances for every pixel to stay in step with the buffer.
					if( oldX >= 0 && oldX < baseTexture_Tex_Used.width &&
				   		oldY >= 0 && oldY < baseTexture_Tex_Used.height) {
						baseTexture_Tex_Used.SetPixel(oldX, oldY, brushUV_Col[j]);
					}
					++j;
				}
			}
		}
		
		// Apply uploads all SetPixel changes once per stamp. The running indices are then reset,
		// so the next stamp starts at the first entry of the buffer.
		baseTexture_Tex_Used.Apply();
		
		areaCheck = false;
		i = 0;
		j = 0;
    } 
	
	void PaintBaseTextureAll()
    {
		for(int v = 0; v < baseTexture_Tex_Used.height; ++v )
		{
			for(int u = 0; u < baseTexture_Tex_Used.width; ++u )
			{
				baseTexture_Tex_Used.SetPixel( u, v, colour[colorIndex] );
			}
		}
		baseTexture_Tex_Used.Apply();
    } 

	bool DetectPaintableTex()
	{
		// Returns true only during a drag whose ray, shifted by Offset, hits objectToBePainted. On
		// such a hit it also moves the pen there and starts the pen's loop animation if no stroke
		// is marked yet.
		if(!TouchAndDrag.IsTouchDrag())
        {
			return false;
        }
		
        lastMousePosition = currentMousePosition;
		currentMousePosition = TouchAndDrag.GetScreenPoint();

		RaycastHit hit;
		Ray ray = camera.ScreenPointToRay(new Vector3(TouchAndDrag.GetScreenPoint().x + Offset.x, TouchAndDrag.GetScreenPoint().y + Offset.y, TouchAndDrag.GetScreenPoint().z));

		if ( Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			if(hit.transform.gameObject == objectToBePainted)
			{
				Debug.DrawLine (ray.origin, hit.point);
				GuidePen.transform.position = SetBrushPoint(true, hit.point);
				if(isMove == false) {
					GuidePen.GetComponentInChildren<ActorChar>().LoopAction(1, false);
					isMove = true;
				}

				if( baseTexture_Tex_Used == null )
					return false;

				// textureCoord runs from 0 to 1, so scaling it by the texture size gives a pixel
				// position; for example, u 0.5 on a 512-wide texture gives x 256.
				pixelUV_Tex = hit.textureCoord;
				pixelUV_Tex.x *= baseTexture_Tex_Used.width;
				pixelUV_Tex.y *= baseTexture_Tex_Used.height;

				this.GameController.IsActiveTouchWait(false);

				return true;
			}
		}
		return false;
	}

	bool DetectGuideStartTex()
	{
    	// Works back from the pen to the point under its tip, projects that point to the screen
    	// and casts a ray from there. Whatever collider is hit supplies the UV.
    	Vector3 posPen = SetBrushPoint(false, GuidePen.transform.position);
		Vector3 pos = camera.WorldToScreenPoint(posPen);
		pos.z = 0;
		Ray ray = camera.ScreenPointToRay(pos);
		
		RaycastHit hit;

		if ( Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			Debug.DrawLine (ray.origin, hit.point);
			if( baseTexture_Tex_Used == null )
				return false;

			pixelUV_Tex = hit.textureCoord;
			pixelUV_Tex.x *= baseTexture_Tex_Used.width;
			pixelUV_Tex.y *= baseTexture_Tex_Used.height;

			return true;
		}
		return false;
	}
}
