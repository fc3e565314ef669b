/*
 * Lets the player paint onto a clone of baseTexture_Tex, which is shown as the painted object's
 * shared main texture. While paintable and proceed are set and the mouse is down, Update raycasts
 * from targetCam, shifted by Offset. When the ray hits objectToBePainted, a brush stamp is blended
 * in at the hit's texture coordinate. On each mouse release, Update adds to _count the number of
 * pixels with alpha above 0.6.
 */
using UnityEngine;

public class SanPainter_lv1_Review_4th_C2 : MonoBehaviour {
	public GameObject objectToBePainted;
	public Camera targetCam;

	public Texture2D baseTexture_Tex;
	private Texture2D baseTexture_Tex_Used;

	/// <summary>
	/// Buffer of blended colours for one stamp, one entry per brush pixel.
	/// </summary>
	private Color[] brushUV_Col;

	public Texture2D brushTexture;

	public float brushOpacity;
	private Vector2 pixelUV_Tex;
	public Color colour;
	
	public bool paintable; 
	private bool proceed;
	private bool areaCheck;
	
	/// <summary>
	/// Write and read cursors into brushUV_Col, reset to 0 after each stamp.
	/// </summary>
	private int i;
	private int j;

	public int _count = 0;
	public int draw_count = 0;

	public Vector2 Offset;

	void Start () {
		CreatePaintPanel();
	}
	
	public void CreatePaintPanel() {
		baseTexture_Tex_Used = null;
		baseTexture_Tex_Used = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
		
		BrushInit();
		
		if (baseTexture_Tex_Used != null) {
			// Setting the shared material means every renderer using that material shows the
			// painted clone.
			objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex_Used;
			proceed = true;
			
		} else {
			print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One.");
			proceed = false;
			return;
		}
	}
	void BrushInit() {
		brushUV_Col = null;
		brushUV_Col = new Color[brushTexture.width * brushTexture.height];
	}

	void Update () {

			if (Input.GetMouseButtonUp(0))
			{
				// Runs before the paintable check and is never reset, so _count accumulates across
				// releases; a 256×256 texture costs 65536 reads per release.
				for (int y = 0; y < baseTexture_Tex_Used.height; y ++) {
						for (int x = 0; x < baseTexture_Tex_Used.width; x ++) {
							if(baseTexture_Tex_Used.GetPixel(x,y).a > 0.6f)
								_count += 1;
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
			
			if (DetectPaintableTex()) {
				PaintBrushCol((int)pixelUV_Tex.x,(int)pixelUV_Tex.y,brushTexture);
			}

	}
	void SetTargetObject(GameObject go) {
		objectToBePainted = go;
	}
	void SetPaintable(bool b) {
		paintable = b;
	}
	void PaintBrushCol(int x, int y, Texture2D texture) {
		if (!areaCheck) {
			for (int q = 0; q < texture.height; q ++) {
				for (int p = 0; p < texture.width; p ++) {

					// Blends as colour·a·o + base·(1−a·o), where a is brush alpha and o is
					// opacity; a=1 and o=0.5 gives half colour and half base.
					brushUV_Col[i] = (colour * texture.GetPixel(p, q).a * brushOpacity) + 
					baseTexture_Tex_Used.GetPixel(x - texture.width / 2 + p, y - texture.height / 2 + q) * (1-(texture.GetPixel(p, q).a * 
					brushOpacity));
					i += 1;
				}
			}
			

			for (int q = 0; q < texture.height; q ++) {
				for (int p = 0; p < texture.width; p ++) {
					
					int px = x - texture.width / 2 + p;
					int py = y + q - texture.height / 2;
					// Pixels outside the texture are skipped, but j still advances so the buffer
					// stays aligned with the brush.
					if(px >= 0 && px < baseTexture_Tex_Used.width && py >= 0 && py < baseTexture_Tex_Used.height)
						baseTexture_Tex_Used.SetPixel(px, py, brushUV_Col[j]);
					j += 1;
				}
			}

		}
		// Applies all SetPixel changes once per stamp.
		baseTexture_Tex_Used.Apply();
		
		areaCheck = false;
		i = 0;
		j = 0;
	}
	
	void PaintBaseTextureAll() {
		for (int y = 0; y < baseTexture_Tex_Used.height; y ++) {
			for (int x = 0; x < baseTexture_Tex_Used.width; x ++) {
				baseTexture_Tex_Used.SetPixel(x, y, colour);
			}
		}
		
		baseTexture_Tex_Used.Apply();
	}

	bool DetectPaintableTex (){
		if (Input.GetMouseButton(0)) {
			// Offset moves the screen point before the ray is built.
			Ray miscRay = targetCam.ScreenPointToRay(new Vector3(Input.mousePosition.x + Offset.x, Input.mousePosition.y + Offset.y, Input.mousePosition.z));
			RaycastHit hit;
			if (Physics.Raycast(miscRay, out hit, Mathf.Infinity) && hit.collider.gameObject == objectToBePainted) {
				Debug.DrawLine (miscRay.origin, hit.point);
				if (baseTexture_Tex_Used == null) {
			
					return false;
				}
				pixelUV_Tex  = hit.textureCoord;
				// Converts the 0..1 texture coordinate to pixels: (0.5, 0.25) on a 512×512 texture
				// gives (256, 128).
				pixelUV_Tex.x *= baseTexture_Tex_Used.width;
				pixelUV_Tex.y *= baseTexture_Tex_Used.height;

				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}
}
