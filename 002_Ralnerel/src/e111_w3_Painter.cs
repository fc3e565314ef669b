using UnityEngine;

/// <summary>
/// Same painter as the other one but with no release-time pixel count; brush pixels that fall
/// outside the texture are skipped when writing.
/// </summary>
public class e111_w3_Painter : MonoBehaviour {

		public bool enableTough;
        public GameObject objectToBePainted ;//object that gets painted
        public Texture2D baseTexture_Tex = null ; //the current texture state
        public int nSpeed = 1;
		public bool isSuccessCheck;
		public int MaxPaintValue;
		
        private Color[] brushUV_Col ;
        public Texture2D brushTexture ; //size of the brush
        public float brushOpacity;//how much paint per stroke? (alpha of brushWidthcolor)
        private Vector2 pixelUV_Tex;//pixel in the texture that we're going to paint on
        public Color colour;//the colour we're going to paint
        public float opercityValue = 0.7f;
       
        private bool proceed;
        private bool areaCheck;
        private int i =0;
        private int j =0;
		public GameObject gameController;

        public Vector2 offSet = Vector2.zero;
        private int counttingUpdate = 0;
        public int checkTiming = 1;

        public Camera camera;
		
		
		void Start() {
			Init();
		}
		
        public void Init(){

            if(objectToBePainted == null){
				objectToBePainted = gameObject; 		
			}

            // Must match width*height of the brush; both loops write exactly that many entries.
            brushUV_Col = new Color[brushTexture.width * brushTexture.height];//set the variables.

            //Instantiate a copy of the texture put into the inspector to prevent
            //editing the original texture asset (i.e the texture used by default on the
            //canvas has its original pixels data, the game object is created at runtime)
            baseTexture_Tex = Instantiate(baseTexture_Tex,Vector3.zero,Quaternion.identity) as Texture2D ; //so we don't draw on the original Texture.

            if(baseTexture_Tex != null){
                    objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
					proceed = true;

            }else{
                    print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One."); //tell the user they need to add a texture to their asset.
   
					proceed = false;
                    return;
            }
        }

			/// <summary>
			/// Also sets isSuccessCheck, which this class never reads.
			/// </summary>
			public void EnableTough(bool bEnable) {
			enableTough = bEnable;
			isSuccessCheck = bEnable;
			nSpeed = 1;
		}

        void FixedUpdate(){
            // Each extra pass stamps the brush again at the same spot in the same physics step.
            for(int v_i= 0; v_i < nSpeed; v_i++)
            {
                FixedUpdateFun();
            }
        }
		void FixedUpdateFun(){
			
            //only go through the rest of this if we have proceed set to true

            if(!proceed){
                return;
            }

            if(brushTexture == null){
                return;
            }


            if (enableTough)
            {
                if (DetectPaintableTex() == true)
                {
                    PaintBrushCol((int)pixelUV_Tex.x, (int)pixelUV_Tex.y, brushTexture);
                }
            }
		}
		
		void PaintBrushCol(int x, int y, Texture2D texture){
			//this section is the tricky bit...
			//texture.height/2 ensures that the (x,y) value of the mouse on the object
			//corresponds to the middle of the brush "cursor"
			if(!areaCheck){
				for(int yy = 0; yy < texture.height; yy++){
				
					for(int xx = 0; xx < texture.width; xx++){
						// Blends paint over the base by brush alpha: with a=1 and opacity 1 the
						// base is fully replaced.
						brushUV_Col[i] = 
						(colour * texture.GetPixel(xx,yy).a*brushOpacity)
							+(baseTexture_Tex.GetPixel(
								x - texture.width/2+xx, 
								y - texture.height/2+yy)
							  *(1-(texture.GetPixel(xx,yy).a*brushOpacity)));
							
						i++;
					}
				}
			
				for(int yy = 0; yy < texture.height; yy++){
					for(int xx = 0; xx < texture.width; xx++){
						int px = x - texture.width/2+xx;
						int py = y + yy - texture.height/2;
						if(px >= 0 && px < baseTexture_Tex.width && py >= 0 && py < baseTexture_Tex.height)
							baseTexture_Tex.SetPixel(px, py, brushUV_Col[j]);
						j++;
					}
				}
			}
			
			baseTexture_Tex.Apply();
			areaCheck = false;
            // Reset so the next stamp fills the buffer from the start again.
            i = 0;
            j = 0;
		} //PaintBrushCol func
		
		
		/// <summary>
		/// Detects if the mouse cursor is currently over a paintable object.
		/// If it is, then we can paint, else don't allow painting.
		/// </summary>
		/// <returns> - boolean, true if it can be painted, false if we can't.</returns>
			
		bool DetectPaintableTex(){
            //오브젝트 클릭이 아니면 return false

            

            if (!Input.GetMouseButton(0))
            {
                return false;
            }
            
            counttingUpdate++;

            RaycastHit hit;
			Ray ray_Ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x - offSet.x, Input.mousePosition.y + offSet.y, Input.mousePosition.z));
			
			if(Physics.Raycast(ray_Ray,out hit,Mathf.Infinity) && hit.collider.gameObject == objectToBePainted){
                if (checkTiming > 1)
                {
                    // With checkTiming above 1 the UV is sampled only every checkTiming held
                    // frames; the others repaint the previous spot.
                    if (counttingUpdate % checkTiming == 1)
                    {
                        Debug.DrawLine(ray_Ray.origin, hit.point);
                        if (baseTexture_Tex == null)
                        {
                            return false;
                        }
                        pixelUV_Tex = hit.textureCoord;
                        // UV 0..1 scaled to pixels, e.g. 0.25 on a 256-high texture gives row 64.
                        pixelUV_Tex.x *= baseTexture_Tex.width;
                        pixelUV_Tex.y *= baseTexture_Tex.height;
                    }
                }
                else
                {
                    Debug.DrawLine(ray_Ray.origin, hit.point);
                    if (baseTexture_Tex == null)
                    {
                        return false;
                    }
                    pixelUV_Tex = hit.textureCoord;
                    pixelUV_Tex.x *= baseTexture_Tex.width;
                    pixelUV_Tex.y *= baseTexture_Tex.height;
                }

                return true;
			}
			return false;
		}
	
	
}
