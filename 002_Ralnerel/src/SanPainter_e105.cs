using UnityEngine;

/// <summary>
/// Paints colour with a brush texture onto a copy of baseTexture_Tex, so the shared source asset
/// stays unchanged.
/// </summary>
public class SanPainter_e105 : MonoBehaviour {
	//object that you wish to paint on
	public GameObject objectToBePainted;

	//texture that will be painted on
	public Texture2D baseTexture_Tex;
	Texture2D baseTexture_Tex_Used;

	//colours that will be used to paint
	
	Color[]		brushUV_Col;
	//texture that will be used as the brush
	public Texture2D brushTexture;
	public float brushOpacity;
	//2D pixel location values
	Vector2		pixelUV_Tex;

	public Color colour;

	public bool paintable = false;

	bool proceed;
	bool areaCheck;

	int i;
	int j;

	//count how much white area were coverd
	public int _count;

	public int draw_count;
	
	public Vector2 Offset;

	void Start ()
	{
		CreatePaintPanel ();
	}
	public void CreatePaintPanel () {
		baseTexture_Tex_Used = null;
		// A fresh copy for each panel, so every round starts from the unpainted texture.
		baseTexture_Tex_Used = Instantiate (baseTexture_Tex, Vector3.zero , Quaternion.identity) as Texture2D;


		BrushInit();
		
		
		if (baseTexture_Tex_Used != null) {
			// sharedMaterial changes the material asset itself, so every renderer using it shows
			// this copy.
			objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex_Used;
			proceed = true;
		} else {
			print ("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");
			proceed = false;
			return;
		}

	}
	void BrushInit ()
	{
		brushUV_Col = null;
		brushUV_Col = new Color[brushTexture.width * brushTexture.height];
	}

	void Update ()
	{
		
		//count how much black area were coverd
		if (Input.GetMouseButtonUp (0)) {
			
			// On each release every pixel with alpha above 0.6 is added again; _count is never
			// reset, so it keeps growing.
			for (int y = 0; y < baseTexture_Tex_Used.height; y++) {
				
				for (int x = 0; x < baseTexture_Tex_Used.width; x++) {
					
					if (baseTexture_Tex_Used.GetPixel (x, y).a > 0.6f) {
						
						_count++;
						
						
					}
					
				}
				
			}
		}
			
		if (!paintable) {
			return;
		}
			
		if (!proceed) {
			return;
		}
		
		
		if (brushTexture == null) {
			return;
		}
		
		if (DetectPaintableTex ()) {
			
			PaintBrushCol ((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
		}
	}
	
	///
	/// use this method to paint on texture with brush and desgin
	///
	/// <param name='x'>
	/// base/background pixel of texture x
	/// </param>
	/// <param name='y'>
	/// base/background pixel of texture y
	/// </param>
	/// <param name='texture'>
	/// brush texture / object the is silimar and smaller than base/background texture
	/// </param>
	void PaintBrushCol (int x, int y, Texture2D texture)
	{
		// brushUV_Col holds one blended colour per brush pixel; i and j walk it in the same row
		// order and go back to 0 after every stroke.
		if (!areaCheck) {
			for (int _y = 0; _y < texture.height; _y++)
			for (int _x = 0; _x < texture.width; _x++) {
					
				// Blend per pixel: colour weighted by brush alpha times brushOpacity, over the
				// existing pixel weighted by the rest; alpha 1 and opacity 0.5 give an even mix.
				brushUV_Col [i] = colour * texture.GetPixel (_x, _y).a * brushOpacity 
					+ baseTexture_Tex_Used.GetPixel (x - texture.width / 2 + _x, y - texture.height / 2 + _y) * (1f - texture.GetPixel (_x, _y).a * brushOpacity);
						
				i++;
			}
			
			for (int _y = 0; _y < texture.height; _y++)
			for (int _x = 0; _x < texture.width; _x++) {
						
				//draw the stagging white area
				int px = x - texture.width / 2 + _x;
				int py = y + _y - texture.height / 2;
				if (px >= 0 && px < baseTexture_Tex_Used.width && py >= 0 && py < baseTexture_Tex_Used.height)
					baseTexture_Tex_Used.SetPixel (px, py, brushUV_Col [j]);
						
				j++;
			}
		}
				
		//us apply all setpixel with Apply(), czzl SetPixel is a performance hungry function thats why we use this
		baseTexture_Tex_Used.Apply ();
				
		areaCheck = false;
		i = 0;
		j = 0;
	}

	/// paint the base/background texture 'baseTexture_Tex', usually used for color or error purpose
	void PaintBaseTextureAll ()
	{
		for (int y = 0; y < baseTexture_Tex_Used.height; y++) {
			for (int x = 0; x < baseTexture_Tex_Used.width; x++) {
				baseTexture_Tex_Used.SetPixel (x, y, colour);
			}
		}
		baseTexture_Tex_Used.Apply ();
	}

	/// Detects the paintable texture when mouse clicking
	bool DetectPaintableTex ()
	{
		
		if (!Input.GetMouseButton (0)) {
			return false;
		}
		
		RaycastHit _hit;
		
		// Offset shifts the touch point before the ray is cast, so paint can land away from the
		// finger.
		Ray ray = camera.ScreenPointToRay (new Vector3 (Input.mousePosition.x 
			+ Offset.x, Input.mousePosition.y 
			+ Offset.y, Input.mousePosition.z));
		
		if (Physics.Raycast (ray, out _hit, Mathf.Infinity) && _hit.collider.gameObject == objectToBePainted) {
			Debug.DrawLine (ray.origin, _hit.point);
			
			if (baseTexture_Tex_Used == null) {
				return false;
			}
			
			// textureCoord is 0..1, so on a 512 wide texture u 0.25 becomes pixel x 128.
			pixelUV_Tex = _hit.textureCoord;
			pixelUV_Tex.x *= baseTexture_Tex_Used.width;
			pixelUV_Tex.y *= baseTexture_Tex_Used.height;
			
			return true;
		}
		return false;
	}
}
