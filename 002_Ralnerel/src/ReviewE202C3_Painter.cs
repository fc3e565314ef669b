/*
 * Paints on a copy of the base texture. At Start it swaps the object's shared material texture for
 * an instantiated copy. Each frame it turns the mouse hit's texture coordinate into a pixel
 * position and alpha-blends the brush there, and it plays the drag sound while painting.
 * GetDrawPercentage reports how much of that copy is mostly opaque.
 */
using UnityEngine;

/// <summary>
/// Paints a brush stamp onto a runtime copy of the base texture wherever the camera's ray first
/// hits objectToBePainted, while paintable is set and the mouse is held.
/// </summary>
public class ReviewE202C3_Painter : MonoBehaviour {
	public GameObject objectToBePainted;
    public Texture2D baseTexture_Tex; 
    public Texture2D brushTexture; 
    
    public float brushOpacity; 
    public Color colour; 
    public bool paintable = false;
	public Vector2 Offset = new Vector2(0f, 0f);
	public AudioSource dragSound;
     
    private Color[] brushUV_Col;
    private Vector2 pixelUV_Tex;

    private bool proceed = false;
    private bool areaCheck = false;

    private int i = 0;
    private int j = 0;

    private int _count = 0;

    void Start()
    {
        // Instantiating gives a separate texture object, so the later SetPixel calls change the
        // copy that is shown, not the asset.
        baseTexture_Tex = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
        BrushInit();

        if (baseTexture_Tex != null)
        {
            objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
            proceed = true;
        }
        else
        {
            print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");
            proceed = false;
        }
    }

    void BrushInit()
    {
        brushUV_Col = null;
        // One colour per brush pixel, filled row by row in the same order that the write-back loop
        // reads it.
        brushUV_Col = new Color[brushTexture.width * brushTexture.height];
    }


	Vector2 drawPosition = Vector2.zero;
	
	void Update()
	{
		if (paintable && proceed && brushTexture != null)
		{
			if (DetectPaintableTex())
			{
				// Centres the stamp on the hit pixel; drawPosition stays zero because SetOffset
				// only ever sets it to zero.
				PaintBrushCol((int)(pixelUV_Tex.x - drawPosition.x + Offset.x), (int)(pixelUV_Tex.y - drawPosition.y + Offset.y), brushTexture);
			}
			 
		}else{
			dragSound.Stop();
		}
		
	}

    void PaintBrushCol(int x, int y, Texture2D texture)
    {
		if (!dragSound.isPlaying)
			dragSound.Play();
        if (!areaCheck)
        {
            for (int _y = 0; _y < texture.height; _y++)
            {
                for (int _x = 0; _x < texture.width; _x++)
                {
                    // Each brush pixel weights the paint colour by its alpha times brushOpacity
                    // against the existing pixel; with alpha 1 and opacity 0.5, the result is half
                    // paint, half base.
                    brushUV_Col[i] = colour * texture.GetPixel(_x, _y).a * brushOpacity + baseTexture_Tex.GetPixel(x - (texture.width / 2) + _x, y - (texture.height / 2) + _y) * (1 - texture.GetPixel(_x, _y).a * brushOpacity);

                    i++;
                }
            }
            // Writes back only pixels inside the texture, but j advances for every brush pixel so
            // it stays aligned with the order used to fill the buffer.
            for (int _y = 0; _y < texture.height; _y++)
            {
                for (int _x = 0; _x < texture.width; _x++)
                {
                    int px = x - (texture.width / 2) + _x;
                    int py = y + _y - (texture.height / 2);
                    if (px >= 0 && px < baseTexture_Tex.width && py >= 0 && py < baseTexture_Tex.height)
                        baseTexture_Tex.SetPixel(px, py, brushUV_Col[j]);
                    j++;
                }

            }
        }
        baseTexture_Tex.Apply();
        areaCheck = false;
        // Resets the buffer counters so the next stamp fills from index 0.
        i = 0;
        j = 0;
    }

    void PaintBaseTextureAll()
    {
        for (int _y = 0; _y < baseTexture_Tex.height; _y++)
        {
			for (int _x = 0; _x < baseTexture_Tex.width; _x++)
			{
				baseTexture_Tex.SetPixel(_x, _y, colour);
			}
        }

        baseTexture_Tex.Apply();
    }

    bool DetectPaintableTex()
    {
		if (!Input.GetMouseButton (0))
			return false;
        RaycastHit _castInfo;
        // Applies the same Offset to the ray that Update adds to the pixel position.
        Ray _camRay = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x + Offset.x, Input.mousePosition.y + Offset.y, Input.mousePosition.z));

        if (Physics.Raycast(_camRay, out _castInfo, Mathf.Infinity) && _castInfo.collider.gameObject == objectToBePainted)
        {
			Debug.DrawLine(_camRay.origin, _castInfo.point);
            if (baseTexture_Tex == null)
            {
                return false;
            }

            // Unity gives a meaningful textureCoord only when the hit collider is a MeshCollider;
            // the 0–1 coordinate is scaled to pixels here.
            pixelUV_Tex = _castInfo.textureCoord;
            pixelUV_Tex.x *= baseTexture_Tex.width;
            pixelUV_Tex.y *= baseTexture_Tex.height;

            return true;
        }
        return false;
    }

    /// <summary>
    /// Scans every pixel and returns the share with alpha above 0.5; in a 256×256 texture, 32768
    /// such pixels give 0.5.
    /// </summary>
    public float GetDrawPercentage()
    {
		int width = baseTexture_Tex.width;
		int height = baseTexture_Tex.height;
		int total = width * height;

		_count = 0;
		float result;

		for (int _y = 0; _y < height; _y++)
		{
			for (int _x = 0; _x < width; _x++)
			{
				if (baseTexture_Tex.GetPixel(_x, _y).a > 0.5f)
					_count++;
			}
		}

		result = (float)_count / (float)total;
		return result;
	}
	public void SetOffset(Vector3 _offset)
	{
		// Sets drawPosition to zero whatever _offset is passed.
		drawPosition = new Vector2(0.0f, 0.0f);
	}

}
