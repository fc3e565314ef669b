/*
 * Paints a brush stamp onto a private copy of a texture wherever the mouse ray hits
 * objectToBePainted, and can report coverage. Init copies baseTexture_Tex and puts the copy on the
 * shared material, so strokes don't touch the source texture. Update only notes a mouse release.
 * FixedUpdate turns that note into a one-tick flag and runs the paint step nSpeed times per
 * physics tick. Each step raycasts from this object's camera, converts the hit UV to pixels and
 * blends the brush in. On a release tick it counts pixels whose alpha exceeds opercityValue and
 * sends SuccessPaint to gameController when the count is above MaxPaintValue.
 */
using UnityEngine;

public class Painter_3D : MonoBehaviour 
{
		/// <summary>
		/// Painting and coverage checks run only while this is true; EnableTough sets it together
		/// with nSpeed.
		/// </summary>
		public bool enableTough;
		public GameObject objectToBePainted;
		public Texture2D baseTexture_Tex;
		public bool isSuccessCheck;
		public int MaxPaintValue;
		/// <summary>
		/// Scratch buffer with one slot per brush pixel, holding blended colors before they are
		/// written back.
		/// </summary>
		private Color[] brushUV_Col;
		public Texture2D brushTexture;
		public float brushOpacity;
		private Vector2 pixelUV_Tex;
		public Color colour;
		private bool proceed;   
		private bool areaCheck;
		/// <summary>
		/// Running indices into brushUV_Col during PaintBrushCol, reset to 0 after every call; the
		/// loops declare their own i and j, so the fields are reached as this.i and this.j.
		/// </summary>
		private int i, j;
		private int changeCount;
		 public GameObject gameController;
		
		/// <summary>
		/// Counts physics steps with the button held; checkTiming uses it to thin out UV updates.
		/// </summary>
		int counttingUpdate;
		public int nSpeed = 1;
		public float opercityValue = 0.7f;
		public Vector2 offSet = Vector2.zero;
		/// <summary>
		/// Above 1, the hit UV is refreshed only when counttingUpdate % checkTiming == 1; e.g. 3
		/// refreshes on counts 1, 4, 7 and otherwise reuses the previous pixelUV_Tex.
		/// </summary>
		public int checkTiming = 1;
		/// <summary>
		/// Mouse-up is reported per frame while FixedUpdate may run zero or several times per
		/// frame, so Update latches it here for the next physics tick.
		/// </summary>
		private bool releasePending;
		private bool releaseTick;
	
		void Start () 
		{
			Init();	
		}
		
		void Update()
		{
			if(Input.GetMouseButtonUp(0))
				releasePending = true;
		}
		
		public void Init()
		{
			// Sized from the brush, so brushTexture must be set before Init runs.
			brushUV_Col = new Color[brushTexture.width * brushTexture.height];
			
			baseTexture_Tex = Instantiate(baseTexture_Tex, Vector3.zero, Quaternion.identity) as Texture2D;
		
			if(baseTexture_Tex != null)
			{
				// Assigning through sharedMaterial changes the material for every renderer that
				// uses it.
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
	
		public void EnableTough(bool bEnable,int speed)
		{
			enableTough = bEnable;
			nSpeed = speed;
		}
		
		void FixedUpdate()
		{
			// A release seen in Update is consumed by one physics tick; the scan clears
			// releaseTick, so of the nSpeed steps only the first rescans.
			releaseTick = releasePending;
			releasePending = false;
			for(int tempj =0 ; tempj<nSpeed ; tempj++)
			{
				FixedUpdateFun();
			}
		}
		
		void FixedUpdateFun()
		{
			if(!proceed) //프로시드되었다면
				return;
				
			if(brushTexture == null)
				return;
			
			if(enableTough)
			{
				if (DetectPaintableTex()){
					// The pixel position is truncated to whole pixels before stamping.
					PaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
				}
				
				// Coverage is only counted on the first tick after the button is released, since each check
				// scans every pixel of the texture.
				if(isSuccessCheck && releaseTick)
				{
					releaseTick = false;
					for(int i = 0 ; i < baseTexture_Tex.height; i++)
					{
						for(int j = 0 ; j < baseTexture_Tex.width; j++)
						{
							// Example with opercityValue 0.7: alpha 0.8 counts, and alpha 0.7 does
							// not.
							if(baseTexture_Tex.GetPixel(j,i).a > opercityValue)
							{
								changeCount++;
							}
						}
					}
					
				// The count must strictly exceed MaxPaintValue and is zeroed after each scan, so
				// every release is judged afresh.
				if(changeCount > MaxPaintValue)
				gameController.SendMessage("SuccessPaint");
				
				
				Debug.Log("changeCount : " + changeCount);
				changeCount = 0;
			
				
				}
			}
		}
		
		
		void PaintBrushCol(int x, int y, Texture2D texture)
		{
			if(!areaCheck)
			{
				for(int i = 0; i < texture.height; i++)
				{
					for(int j = 0; j < texture.width; j++)
					{
						// Blend: colour × a × brushOpacity + base × (1 − a × brushOpacity), where
						// a is the brush pixel's alpha; e.g. a 1 with opacity 0.5 gives half
						// colour and half base. The base is read with the brush centered on (x,
						// y).
						brushUV_Col[this.i] = colour * texture.GetPixel(j,i).a * brushOpacity  +  baseTexture_Tex.GetPixel(x-texture.width/2+j, y-texture.height/2+i) * (1-texture.GetPixel(j,i).a * brushOpacity);
						this.i++;
					}
				}
				
				for(int i = 0; i < texture.height; i++)
				{
					for(int j = 0; j < texture.width; j++)
					{
						// Same centering as the blend pass; pixels outside the texture are
						// skipped, but this.j still advances so buffer indices stay matched to
						// brush pixels.
						int px = x-texture.width/2+j;
						int py = y+i - texture.height/2;
						if(px >= 0 && px < baseTexture_Tex.width && py >= 0 && py < baseTexture_Tex.height)
							baseTexture_Tex.SetPixel(px, py, brushUV_Col[this.j]);
						this.j++;
					}
				}
			}
			// Uploads the edited pixels so the stamp becomes visible.
			baseTexture_Tex.Apply();
			areaCheck = false;
			i = 0;
			j = 0;
		}
		
		private bool DetectPaintableTex()
		{
			if(Input.GetMouseButton(0)){
				
				counttingUpdate++;
				RaycastHit hit;
				// offSet shifts the sample point: positive values move it left by x and up by y
				// from the cursor.
				Ray ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x - offSet.x,Input.mousePosition.y + offSet.y,Input.mousePosition.z));
				
				// Only hits on objectToBePainted count; hit.textureCoord carries UVs only for a
				// MeshCollider.
				if(Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject == objectToBePainted)
				{
					if(checkTiming> 1)
					{
						if(counttingUpdate % checkTiming == 1)
						{
							Debug.DrawLine (ray.origin, hit.point);
							
							if(baseTexture_Tex == null)
							{
								return false;
							}
							
							pixelUV_Tex = hit.textureCoord;
							
							
							// Example: UV (0.25, 0.5) on a 512×256 texture gives pixel (128, 128).
							pixelUV_Tex.x *= baseTexture_Tex.width;
							pixelUV_Tex.y *= baseTexture_Tex.height;
						}	
					}
					else
					{
						Debug.DrawLine (ray.origin, hit.point);
						if(baseTexture_Tex == null)
						{
							return false;
						}
						
						pixelUV_Tex = hit.textureCoord;
						
						
						pixelUV_Tex.x *= baseTexture_Tex.width;
						pixelUV_Tex.y *= baseTexture_Tex.height;
					}
					
					// Returns true for every qualifying hit, even when checkTiming skipped the UV
					// update, so the brush stamps again at the last pixel.
					return true;
				}
			}
			return false;
			
		}
}
