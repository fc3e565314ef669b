/*
 * Lets the player paint a brush texture onto an instance of a base texture shown on one target
 * object, then measures how much of it has been covered. Init must run first: it sizes the brush
 * buffer, takes the instantiated texture, puts it on the target's material and sets proceed. Each
 * frame while enableTough is on and the mouse is held, DetectPaintableTex turns the cursor into a
 * pixel position on the target and PaintBrushCol blends the brush there. On mouse release the
 * whole texture is scanned, and gameController receives SuccessPaint when enough pixels are
 * opaque.
 */
using UnityEngine;

public class e106_w2_game1_2DPainter : MonoBehaviour {
	
	#region Public Variables
	public bool enableTough;
	public float MaxOpacity = 0.7f;
	public int MaxCount = 0;
	public GameObject objectToBePainted;
	public Texture2D baseTexture_Tex;
	/// <summary>
	/// Holds one blended colour per brush pixel, row by row, between the compute pass and the write
	/// pass of PaintBrushCol.
	/// </summary>
	Color[] brushUV_Col;
	public Texture2D brushTexture;
	public float brushOpacity;
	Vector2 pixelUV_Tex;
	public Color colour;
	bool proceed, areaCheck;
	int i;
	int j;
	int changeCount;
	
	public GameObject gameController;
	public Vector2 offSet = Vector2.zero;
	
	#endregion
	
	#region Monobehaviour Functions
	
	void Start()
	{
	}
	
	#endregion
	
	#region Main Functions
	
	// Create base texture copy and apply it as new texture
	public void Init()
	{
		brushUV_Col = new Color[brushTexture.width * brushTexture.height];

		// Painting happens on the object returned by Instantiate, so the texture assigned in the
		// Inspector or by the controller is replaced here by that instance.
		baseTexture_Tex = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
		
		if(baseTexture_Tex != null)
		{
			objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
			
			proceed = true;
		}
		else{
			
			print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");	
			proceed = false;
			return;
		}
	}
	
	void Update()
	{
		if( !proceed )
		{
			return;
		}
		
		if( brushTexture == null )
			return;
		
		if( enableTough )
		{	
			if( DetectPaintableTex())
			{
				PaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
			}
			
			// for changed percent
			if(Input.GetMouseButtonUp(0))
			{
				for(int y=0; y < baseTexture_Tex.height; y++)
				{
					for(int x = 0; x < baseTexture_Tex.width; x++)
					{
						// Counts pixels whose alpha is above MaxOpacity: with MaxOpacity 0.7, a
						// pixel at alpha 0.8 counts and one at exactly 0.7 does not.
						if( baseTexture_Tex.GetPixel(x, y).a > MaxOpacity )
						{
							changeCount++;
						}	
					}
				}
					
				if(changeCount > MaxCount)
				{
					gameController.SendMessage("SuccessPaint");	
				}
				
				Debug.Log("changeCount : " + changeCount);
				// Reset after each scan, so counts from separate releases never add up.
				changeCount = 0;
			}
		}
	}
		
	void PaintBrushCol(int x, int y, Texture2D texture)
	{			
		if(!areaCheck)
		{
			for(int y2=0; y2 < texture.height; y2++)
			{
				for(int x2 = 0; x2 < texture.width; x2++)
				{	brushUV_Col[i] = ((colour * texture.GetPixel(x2, y2).a) * brushOpacity) + (baseTexture_Tex.GetPixel(((x) - (texture.width/2)) + x2, ((y) - (texture.height/2)) + y2) * (1 - (texture.GetPixel(x2, y2).a * brushOpacity) ));
					i++;
				}
			}

			for(int y3=0; y3 < texture.height; y3++)
			{
				for(int x3 = 0; x3 < texture.width; x3++)
				{
					int px = ((x) - (texture.width/2)) + x3;
					int py = y + y3 - (texture.height/2);
					// Pixels outside the texture are skipped, but j still advances so it stays
					// aligned with the index used in the compute pass.
					if(px >= 0 && px < baseTexture_Tex.width && py >= 0 && py < baseTexture_Tex.height)
						baseTexture_Tex.SetPixel(px, py, brushUV_Col[j]);
					j++;
				}
			}
		}
		
		// Apply uploads the SetPixel changes so they become visible; i and j go back to zero for
		// the next stamp.
		baseTexture_Tex.Apply();
		areaCheck = false;
		i = 0;
		j = 0;
	}
	
	// If Raycast enabled, Collider is paintable, Raycast SUCCESS this will execute
	bool DetectPaintableTex()
	{
		if(!Input.GetMouseButton(0))
			return false;
		
		RaycastHit hit;
		
		// The cursor is shifted by offSet (x subtracted, y added), so the ray samples the point
		// the controller measured under the crayon rather than under the finger.
		Ray ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x - offSet.x, Input.mousePosition.y + offSet.y, Input.mousePosition.z));
				
		if(Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject == objectToBePainted)
		{
			Debug.DrawLine(ray.origin, hit.point);
			
			if(baseTexture_Tex == null)
			{
				return false;
			}
			pixelUV_Tex = hit.textureCoord;
			// textureCoord runs from 0 to 1 and is scaled to pixels: (0.25, 0.5) on a 512 x 256
			// texture gives (128, 128), which Update truncates to int.
			pixelUV_Tex.x *= baseTexture_Tex.width;
			pixelUV_Tex.y *= baseTexture_Tex.height;
			
			
			return true;
		}
		else{
			return false;
		}
	}
	
	#endregion
}
