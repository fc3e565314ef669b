using UnityEngine;

/// <summary>
/// Paints a brush stamp into a runtime copy of the base texture wherever the held pointer ray hits
/// this object; only paints while enableTough is set.
/// </summary>
public class e111w2_Game1_Painter : MonoBehaviour {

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
		private int changeCount;
		public GameObject gameController;
		private bool mouseReleased;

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

            // One slot per brush pixel; the paint loops write exactly width*height entries, so
            // resizing the brush texture later needs this buffer rebuilt.
            brushUV_Col = new Color[brushTexture.width * brushTexture.height];//set the variables.

            //Instantiate a copy of the texture put into the inspector to prevent
            //editing the original texture asset (i.e the texture used by default on the
            //canvas has its original pixels data, the game object is created at runtime)
            baseTexture_Tex = Instantiate(baseTexture_Tex,Vector3.zero,Quaternion.identity) as Texture2D ; //so we don't draw on the original Texture.

            if(baseTexture_Tex != null){
                    // sharedMaterial is changed, so every renderer using the same material shows
                    // this painted copy too.
                    objectToBePainted.renderer.sharedMaterial.mainTexture = baseTexture_Tex;
					proceed = true;

            }else{
                    print("The Object That You Wanted To Paint On Does Not Have A Main Texture Applied. Please Add One."); //tell the user they need to add a texture to their asset.
   
					proceed = false;
                    return;
            }
        }
		


			public void EnableTough(bool bEnable) {
			// Turning painting on or off also turns the release-time pixel count on or off, and
			// resets the repeat count to one pass per physics step.
			enableTough = bEnable;
			isSuccessCheck = bEnable;
			nSpeed = 1;
		}

        void Update(){
            if (Input.GetMouseButtonUp(0))
            {
                mouseReleased = true;
            }
        }

        void FixedUpdate(){
            // nSpeed runs the paint pass several times per physics step; at 3 a held pointer
            // stamps three times, darkening faster.
            for(int v_i= 0; v_i < nSpeed; v_i++)
            {
                FixedUpdateFun();
            }
            mouseReleased = false;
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

                if (isSuccessCheck)
                {
                    if (mouseReleased)
                    {
                        mouseReleased = false;
                        // Counts pixels whose alpha is above opercityValue across the whole
                        // texture, costing width*height GetPixel calls per release; the count is
                        // reset right after.
                        for (int i = 0; i < baseTexture_Tex.height; i++)
                        {
                            for (int ii = 0; ii < baseTexture_Tex.width; ii++)
                            {
                                if (baseTexture_Tex.GetPixel(ii, i).a > opercityValue)
                                {
                                    changeCount++;
                                }
                            }
                        }

                        changeCount = 0;
                    }
                }
            }
		}
		
		void PaintBrushCol(int x, int y, Texture2D texture){
			//this section is the tricky bit...
			//texture.height/2 ensures that the (x,y) value of the mouse on the object
			//corresponds to the middle of the brush "cursor"
			
			
			if(!areaCheck){
				// First pass blends every brush pixel into the buffer: out = colour*a*opacity +
				// base*(1 - a*opacity). With a=1 and opacity 0.5 the result is an even mix of
				// paint and base.
				for(int yy = 0; yy < texture.height; yy++){
				
					for(int xx = 0; xx < texture.width; xx++){
						brushUV_Col[i] = 
						(colour * texture.GetPixel(xx,yy).a*brushOpacity)
							+(baseTexture_Tex.GetPixel(
								x - texture.width/2+xx, 
								y - texture.height/2+yy)
							  *(1-(texture.GetPixel(xx,yy).a*brushOpacity)));
							
						i++;
					}
				}
			
				// Second pass writes the buffer back, centred on (x,y); a 32-wide brush at x=10
				// covers columns -6 to 25, and the bounds check drops the off-texture columns.
				for(int yy = 0; yy < texture.height; yy++){
					for(int xx = 0; xx < texture.width; xx++){
						int pixel_X = x - texture.width/2 + xx;
						int pixel_Y = y + yy - texture.height/2;



                        if (pixel_X >= 0 && pixel_X < baseTexture_Tex.width && pixel_Y >= 0 && pixel_Y < baseTexture_Tex.height)
                        {
                            baseTexture_Tex.SetPixel(x - texture.width / 2 + xx,
                                y + yy - texture.height / 2, brushUV_Col[j]);
                        }
                        // j advances even for skipped pixels so it stays aligned with the order
                        // the first pass filled the buffer.
                        j++;
					}
				}
			}
			
			// Apply uploads the whole texture to the GPU on every stamp.
			baseTexture_Tex.Apply();
            
            //after you've applied this pass, clear the brush colour and reset the areaCheck check.
            areaCheck = false;
            // The buffer indices must return to zero or the next stamp would index past the end of
            // brushUV_Col.
            i = 0;
            j = 0;
		} //PaintBrushCol func
		
		
		/// <summary>
		/// Detects if the mouse cursor is currently over a paintable object.
		/// If it is, then we can paint, else don't allow painting.
		/// </summary>
		/// <returns> - boolean, true if it can be painted, false if we can't.</returns>
			
		bool DetectPaintableTex(){
            if (!Input.GetMouseButton(0))
            {
                return false;
            }

            // Counts only frames where the pointer is held; it drives the checkTiming sampling
            // below.
            counttingUpdate++;

            RaycastHit hit;
            
            
			// offSet shifts the ray from the pointer, x subtracted and y added, so the brush can
			// sit beside the finger.
			Ray ray_Ray = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x - offSet.x, Input.mousePosition.y + offSet.y, Input.mousePosition.z));
			
			if(Physics.Raycast(ray_Ray,out hit ,Mathf.Infinity) && hit.collider.gameObject == objectToBePainted){

                if (checkTiming > 1)
                {
                    // With checkTiming 3 the UV is refreshed on counts 1, 4, 7...; on other frames
                    // it still returns true and repaints at the last sampled spot.
                    if (counttingUpdate % checkTiming == 1)
                    {
                        if (baseTexture_Tex == null)
                        {
                            return false;
                        }
                        pixelUV_Tex = hit.textureCoord;
                        // textureCoord runs 0..1, so scaling by the texture size gives a pixel;
                        // 0.5 on a 512-wide texture is pixel 256.
                        pixelUV_Tex.x *= baseTexture_Tex.width;
                        pixelUV_Tex.y *= baseTexture_Tex.height;
                    }
                }
                else
                {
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
