/*
 * Lets the player paint by holding the mouse button or a touch. While enableTough is on, each
 * frame DetectPaintableTex turns the pointer, shifted by offSet, into a pixel of the working
 * texture, and PaintBrushCol blends the brush around that pixel. On release it counts the strongly
 * opaque pixels and, above MaxPaintValue, sends SuccessPaint to gameController. Init must run
 * again whenever objectToBePainted or baseTexture_Tex is reassigned, because it makes the working
 * texture and puts it on the object's material.
 */
using UnityEngine;

/// <summary>
/// Paints the camera's raycast hit on objectToBePainted, when that is the first collider on the
/// ray, into a per-instance copy of a texture; must sit on an object with a Camera, since the ray
/// comes from its camera.
/// </summary>
public class e106_w1_game2_3DPainter : MonoBehaviour
{
	public bool enableTough = false;
    public GameObject objectToBePainted;
    public Texture2D baseTexture_Tex;
    public int MaxPaintValue;

    /// <summary>
    /// Holds one blended colour per brush pixel, sized in Init, so a whole stamp is computed before
    /// any of it is written.
    /// </summary>
    private Color[] brushUV_Col;// if you want to paint something, simply aplly this script to the main camera
    public Texture2D brushTexture;
    public float brushOpacity;

    private Vector2 pixelUV_Tex;
    public Color colour;
    private bool proceed;
    private bool areaCheck;
    private int i = 0;
    private int j = 0;
    private int changeCount;
    public GameObject gameController;

    public Vector2 offSet = Vector2.zero;
	// Use this for initialization
	void Start ()
    {
        Init();
	}

    public void Init()
    {
        brushUV_Col = new Color[brushTexture.width * brushTexture.height];

        // Replaces the field with a copy, so painting changes the copy and the source texture
        // asset stays as it was.
        baseTexture_Tex = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
        if (baseTexture_Tex != null)
        {
            objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
            proceed = true;
        }
        else
        {
            print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");
            proceed = false;
            return;
        }
    }

    void Update()
    {
        if (!proceed)
            return;
        if (brushTexture == null)
            return;
            if (enableTough)
            {
                if (DetectPaintableTex())
                {
                    PaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
                }

                if (Input.GetMouseButtonUp(0))
                {
                    // Scans every pixel of the working texture, so the count measures total
                    // coverage, not this stroke alone; e.g. a 256x256 texture checks 65,536
                    // pixels.
                    for (int y = 0; y < baseTexture_Tex.height; y++)
                    {
                        for (int x = 0; x < baseTexture_Tex.width; x++)
                        {
                            if (baseTexture_Tex.GetPixel(x, y).a > 0.7f)
                            {
                                changeCount++;

                            }
                        }
                    }
                    if (changeCount > MaxPaintValue)
                    {
                        gameController.SendMessage("SuccessPaint");
                    }

                    Debug.Log("changeCount : " + changeCount);
                    // Reset so the next release counts from zero again.
                    changeCount = 0;
                }
            }
    }
    void PaintBrushCol(int x, int y, Texture2D texture)
    {
        if (!areaCheck)
        {
            for (int k = 0; k < texture.height; k++)
            {
                for (int l = 0; l < texture.width; l++)
                {

                    // Blends by brush alpha times opacity: with alpha 1 and brushOpacity 0.5, the
                    // result is half colour and half existing pixel. The brush is centred on (x,
                    // y), so a 32-wide brush at x = 100 covers columns 84 to 115.
                    brushUV_Col[i] = colour * texture.GetPixel(l, k).a * brushOpacity + baseTexture_Tex.GetPixel(x - texture.width / 2 + l, y - texture.height / 2 + k) * (1 - (texture.GetPixel(l, k).a * brushOpacity));
                    
                    i++;

                }
            }
            // Writes only after the whole buffer is filled, so every blend above reads the texture
            // as it was before this stamp.
            for (int k = 0; k < texture.height; k++)
            {
                for (int l = 0; l < texture.width; l++)
                {

                    baseTexture_Tex.SetPixel(x - texture.width / 2 + l, y + k - texture.height / 2, brushUV_Col[j]);                    
                    j++;

                }
            }
        }
        // Uploads the changed pixels once per stamp rather than once per pixel.
        baseTexture_Tex.Apply();
        areaCheck = false;
        i = 0;
        j = 0;
    }

    bool DetectPaintableTex()
    {
        if (!Input.GetMouseButton(0))
            return false;
        RaycastHit hitPixel;
        // Shifts the ray by offSet, x subtracted and y added, so the paint lands away from the
        // pointer by the amount the controller sets.
        Ray pixelShoot = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x - this.offSet.x,Input.mousePosition.y + this.offSet.y,Input.mousePosition.z));

        if (Physics.Raycast(pixelShoot, out hitPixel, Mathf.Infinity) && hitPixel.collider.gameObject == objectToBePainted)
        {
            Debug.DrawLine(pixelShoot.origin, hitPixel.point);
            if (baseTexture_Tex == null)
                return false;
            // Converts the 0 to 1 UV of the hit into pixel coordinates; e.g. u = 0.25 on a
            // 512-wide texture gives x = 128.
            pixelUV_Tex = hitPixel.textureCoord;
            pixelUV_Tex.x *= baseTexture_Tex.width;
            pixelUV_Tex.y *= baseTexture_Tex.height;

            return true;
        }
        return false;
    }
}
