/*
 * While the left button is held and painting is enabled, a ray from this object's camera, shifted
 * by Offset, is converted into a pixel position on the copied texture. PaintBrushCol then blends
 * the brush into the copy at that position. Each button release counts the copy's pixels with
 * alpha above 0.5 into _count. Start must run first, because it makes the copy and sizes
 * brushUV_Col, which PaintBrushCol fills and reads through the i and j counters.
 */
using UnityEngine;

/// <summary>
/// Paints a brush texture onto a runtime copy of the base texture where the mouse ray first hits
/// objectToBePainted; the copy keeps the source asset unchanged.
/// </summary>
public class SanPainter : MonoBehaviour {
    public GameObject    objectToBePainted; 
    public Texture2D     baseTexture_Tex;
    private Color[]      brushUV_Col;
    public Texture2D     brushTexture;
    public float         brushOpacity;
    private Vector2      pixelUV_Tex;
    public Color         colour;
    public bool          paintable;
    private bool         proceed;
    private bool         areaCheck;
    private int          i;
    private int          j;
	public int           _count;
	public int           draw_count;
	
    public Vector2 Offset;
    void Start() {
        // Instantiate returns a Texture2D copy. Assigning it through sharedMaterial changes the
        // texture for every renderer that uses that material.
        baseTexture_Tex = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
        BrushInit();
        if (baseTexture_Tex != null) {
            objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
            proceed = true;
        } else {
            print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");
            proceed = false;
            return;
        }
    }
    private void BrushInit() {
        brushUV_Col = null;

        // Holds one slot per brush pixel in row-major order, so a 16x16 brush needs 256 slots.
        brushUV_Col = new Color[brushTexture.width * brushTexture.height];
    }
    void Update() {
		if(Input.GetMouseButtonUp(0))
		{
			_count = 0;
			Debug.Log("count = > " + _count);
			// Reads every pixel with GetPixel, so the cost grows with texture area: a 512x512
			// texture means 262,144 reads per release.
			for (int y = 0; y < baseTexture_Tex.height; y++) {
				for (int x = 0; x < baseTexture_Tex.width; x++) {
					if(baseTexture_Tex.GetPixel(x,y).a > 0.5f){
						_count++;
					}
				}
			}
			Debug.Log("Cal count = > " + _count);
		}
		
        if (!paintable)
        {
            return;
        }
        if (!proceed) {
            return;
        }
        if (brushTexture == null) {
            return;
        }
        if (DetectPaintableTex()) {
            PaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
        }
    }
    private void PaintBrushCol(int x, int y, Texture2D texture) {
        if (!areaCheck) {
            for (int K = 0; K < texture.height; K++) {
                for (int H = 0; H < texture.width; H++) {
                    // Brush alpha times brushOpacity weights colour against the existing pixel, so
                    // alpha 1 with opacity 0.5 gives half colour and half base.
                    brushUV_Col[i] = colour * texture.GetPixel(H, K).a * brushOpacity + baseTexture_Tex.GetPixel(x - texture.width / 2 + H, y - texture.height / 2 + K) * (1 - texture.GetPixel(H, K).a * brushOpacity);
                    i++;
                }
            }
            // Pixels are written only when the brush fits strictly inside the texture. A 16-pixel
            // brush on a 256-pixel texture needs x from 9 to 247, and near the edges nothing
            // changes.
            if (x > texture.width / 2 && x < baseTexture_Tex.width - texture.width / 2 && y > texture.height / 2 && y < baseTexture_Tex.height - texture.height / 2) {
                for (int B = 0; B < texture.height; B++) {
                    for (int A = 0; A < texture.width; A++) {
                        baseTexture_Tex.SetPixel(x - texture.width / 2 + A, y + B - texture.height / 2, brushUV_Col[j]);
                        j++;
                    }
                }
            }
        }
        // Apply uploads the edits. Resetting i and j to 0 makes the next stroke fill the buffer
        // from its start.
        baseTexture_Tex.Apply();
        areaCheck = false;
        i = 0;
        j = 0;
    }
    private void PaintBaseTextureAll() {
        for (int y = 0; y < this.baseTexture_Tex.height; y++)
        {
            for (int x = 0; x < this.baseTexture_Tex.width; x++)
            {
                this.baseTexture_Tex.SetPixel(x, y, this.colour);
            }
        }

        baseTexture_Tex.Apply();
    }
    private bool DetectPaintableTex() {
        if (Input.GetMouseButton(0)) {
            RaycastHit hit;
            // Uses the Camera component on this same object. Offset shifts the screen point in
            // pixels before the ray is cast.
            Ray ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x + Offset.x, Input.mousePosition.y + Offset.y, Input.mousePosition.z));
            if (Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject == objectToBePainted) {
                Debug.DrawLine(ray.origin, hit.point);
                if (baseTexture_Tex == null) {
                    return false;
                }
                // textureCoord runs from 0 to 1 across the texture, so scaling converts it to
                // pixels: u 0.25 on a 512-pixel width gives x 128.
                pixelUV_Tex = hit.textureCoord;
                pixelUV_Tex.x *= baseTexture_Tex.width;
                pixelUV_Tex.y *= baseTexture_Tex.height;
                return true;
            }
        }
        return false;
    }
}
