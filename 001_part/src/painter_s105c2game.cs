/*
 * Lets the player paint with a finger or the mouse onto the texture of whatever mesh the camera's
 * ray hits. ResetData gives the paint planes a shared copy of baseTex and gives the clear planes a
 * copy of clearTex. While bStart is set, Update turns the hit's texture coordinate into pixels. On
 * each drag frame, Brush draws from preDrag to dragEnd in drawColors[indexColor] on every non-null
 * entry of textures. A new press advances the colour. At the end of a stroke the drag points are
 * reset and, with RefleshMode on, the clear copy is renewed. In TutorialMode, DrawFinger stands in
 * for the pointer.
 */
using UnityEngine;

public class painter_s105c2game : MonoBehaviour {

	public Texture2D baseTex;
	public Texture2D clearTex;
	public GameObject obj_PaintPlane;
	public GameObject obj_LinkPaintPlane;
	
	public GameObject[] obj_LinkPaintPlanes;
	
	public GameObject obj_ClearPlane;
	public GameObject[] obj_ClearPlanes;
	
	public AudioSource sound_Touch;
	
	public Transform effect_Touch; // 230이펙트 클릭하면 일어나는 효과용 2013.5.27
	
	private Texture2D clone_PaintTexture;
	private Texture2D clone_ClearTexture;
	
	private Vector2 dragStart;
	private Vector2 dragEnd;
	
	public Samples AntiAlias = Samples.Samples4;
	public ToolPaint tool = ToolPaint.Brush;
	public Color[] drawColors;
	public Color resetColor = Color.white;
	public LineTool_e203_w2 lineTool;
	public BrushTool_e203_w2 brush;
	public EraserTool_e203_w2 eraser;
	
	public bool RefleshMode = true;
	
	public bool TutorialMode;
	
	public Transform DrawFinger;
	
	private Vector2 preDrag;
	private Vector2 mouse;
	public RaycastHit hit;
	
	public Renderer tempRenderer;
	
	public MeshCollider tempMeshCollider;
	
	public Texture2D tex;
	public Texture2D[] textures;
	
	Vector2 pixelUV;
	Texture2D tempTex;
	int indexColor;
	
	public bool bStart;

	public virtual void Start ()
	{
		ResetData();
	}
	
	public virtual  void  ResetData (){
		 // Painting goes onto this copy, not onto baseTex, and the same copy is assigned to the
		 // main plane and to every linked plane, so one stroke shows on all of them.
		 clone_PaintTexture = (Texture2D)Instantiate(baseTex, new Vector3(0,0,0), Quaternion.identity);
		 
		if(obj_PaintPlane != null) obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		if(obj_LinkPaintPlane != null) obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		int i =0;
		
		if(obj_LinkPaintPlanes.Length != 0){
			for(i =0; i < obj_LinkPaintPlanes.Length; i++) obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
		}
		
		// obj_ClearPlane must be set whenever clearTex is, because it is used here without a null
		// check; without clearTex no clear copy is made.
		if(clearTex != null){
			clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0,0,0), Quaternion.identity);
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for(i =0;i<obj_ClearPlanes.Length;i++) obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
	}

	public virtual  void  Update (){
		if(!bStart) return;
		if(TutorialMode){
			
			// Projects DrawFinger into screen space through this GameObject's camera and casts
			// from there, so a moving finger object paints as a real pointer would, every frame,
			// with no press or release.
			mouse = camera.WorldToScreenPoint(DrawFinger.position);
			Ray ray = camera.ScreenPointToRay(mouse);
			
			if(!Physics.Raycast(ray,out hit)) return;
			
			if(Time.timeScale == 0) return;
			
			tempRenderer = hit.collider.renderer;
			tempMeshCollider = hit.collider as MeshCollider;
		
			// Only a MeshCollider supplies a usable textureCoord, so hits on other colliders, or
			// on renderers without a main texture, paint nothing.
			if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) return;
			
			tex = (Texture2D)tempRenderer.material.mainTexture;
			pixelUV = hit.textureCoord;
			                                        
     		// Converts UV from the 0..1 range into pixels; e.g. a hit at (0.25, 0.5) on a 512×256
     		// texture gives (128, 128).
     		pixelUV.x *= tex.width;
     		pixelUV.y *= tex.height;
     		
			dragEnd.x = Mathf.Round(pixelUV.x);
			dragEnd.y = Mathf.Round(pixelUV.y);
			
			Brush(dragEnd,preDrag,tex);
			
			// Carrying this frame's point into the next frame joins consecutive frames into one
			// continuous line.
			preDrag = dragEnd;	
		
		}else {		
		      
		// i stays 0 on every path, so only textures[0] is replaced with the hit texture. Other
		// entries keep whatever was assigned to them and are painted at the same pixel
		// coordinates.
		int i =0;
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
	
			if(Input.touchCount > 0) {
				
				mouse = Input.touches[0].position;
				
				Ray ray = camera.ScreenPointToRay(mouse);
				
				// While the game is paused (timeScale 0), nothing is painted and the stroke state
				// stays as it is.
				if(Time.timeScale == 0) return;
				
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray,out hit,100) && !(hit.transform.gameObject.tag == "CollisionBox" && (Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended))){
				
				// Hits on "CollisionBox" objects block painting; a finger lifted over one skips this
				// block, so the stroke still ends below.
				if(hit.transform.gameObject.tag == "CollisionBox") return;
				
				    tempRenderer = hit.collider.renderer;
					tempMeshCollider = hit.collider as MeshCollider;
									
					// A hit without a usable mesh texture clears all drag points, so the next
					// valid hit starts a new stroke rather than drawing a line across the gap.
					if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null){
						DragReset();
						Debug.Log("raycast_reset");
						return;
					}
					
					// With an empty textures array, pixelUV is never updated. If the ray misses,
					// pixelUV keeps its last value, so the stroke holds at that point.
					if(i < textures.Length){
						textures[i] = (Texture2D)tempRenderer.material.mainTexture;
						if(i == 0){
							textures[0] = (Texture2D)tempRenderer.material.mainTexture;
						   	pixelUV = hit.textureCoord;
						   	                                        
				     		pixelUV.x *= textures[0].width;
				     		pixelUV.y *= textures[0].height;
						}
					}
				}
				
				// Began only records the start point and moves to the next colour; painting starts
				// on the first Moved frame.
				if(Input.touches[0].phase == TouchPhase.Began){
		
					dragStart.x = Mathf.Round(pixelUV.x);
					dragStart.y = Mathf.Round(pixelUV.y);
					
					SelectIndexColor();
                   
                    if(sound_Touch != null)
						sound_Touch.Stop();

				}else if(Input.touches[0].phase == TouchPhase.Moved){
	
					// If dragStart is still zero, the stroke starts at this point and preDrag is
					// set to the same point, so the first segment is a dot rather than a line from
					// the origin.
					if(dragStart == Vector2.zero){
						dragStart.x = Mathf.Round(pixelUV.x);
						dragStart.y = Mathf.Round(pixelUV.y);
						preDrag.x = Mathf.Round(pixelUV.x);
						preDrag.y = Mathf.Round(pixelUV.y);
						
					}
									
					dragEnd.x = Mathf.Round(pixelUV.x);
					dragEnd.y = Mathf.Round(pixelUV.y);
						
						foreach(Texture2D Tempt in textures){
					
							if(Tempt != null){
								
								Brush(dragEnd,preDrag,Tempt);
							}
						}
						
						
					// The sound and the touch effect start only once the pointer has left the
					// stroke's start point and the clip is not already playing.
					if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd){
						sound_Touch.Play();
						
						// 230이펙트 클릭하면 일어나는 효과용 2013.5.27
						if(effect_Touch != null)
						Instantiate(effect_Touch, hit.point, effect_Touch.rotation);
					}
		
				}else if(Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended){
			
					// Zeroing dragEnd makes the next preDrag zero, and Brush treats a zero p2 as
					// p1, so the next stroke does not join this one.
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
					
					if(RefleshMode) SetClearTexture();
					if(sound_Touch != null) sound_Touch.Stop();
				}
				preDrag = dragEnd;			
		    }
		
		}else{
			
			// The desktop path does the same ray and texture lookup as the touch path, driven by
			// the left mouse button.
			mouse = Input.mousePosition;
			Ray ray = camera.ScreenPointToRay(mouse);
			
			if(Time.timeScale == 0) return;
			
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray,out hit,100) && !(hit.transform.gameObject.tag == "CollisionBox" && Input.GetKeyUp("mouse 0"))){
				
				if(hit.transform.gameObject.tag == "CollisionBox") return;
				
				Debug.Log("hit.transform.gameObject = " + hit.transform.gameObject);
				
				tempRenderer = hit.collider.renderer;
				tempMeshCollider = hit.collider as MeshCollider;
				
				Debug.Log("tempMeshCollider = " + tempMeshCollider);
				
				if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null){
					DragReset();
					Debug.Log("raycast_reset");
					
					return;
				}
				
				if(i < textures.Length){
					textures[i] = (Texture2D)tempRenderer.material.mainTexture;
					if(i == 0){
						textures[0] = (Texture2D)tempRenderer.material.mainTexture;
					   	pixelUV = hit.textureCoord;
					   	                                        
			     		pixelUV.x *= textures[0].width;
			     		pixelUV.y *= textures[0].height;
					}
				}
				
			}
				// The T key fills clone_PaintTexture, and tex when it is set, with resetColor.
				if(Input.GetKeyDown("t")){
					
					SetClearPicture();

				}
				// GetKeyDown and GetKey are both true on the press frame; the else-if lets that
				// frame only record dragStart and the colour, so drawing begins on the next frame.
				if(Input.GetKeyDown("mouse 0")){
	
					dragStart.x = Mathf.Round(pixelUV.x);
					dragStart.y = Mathf.Round(pixelUV.y);

					SelectIndexColor();
                    
                    if(sound_Touch != null)
						sound_Touch.Stop();

				}else if(Input.GetKey("mouse 0")){
	
					// dragStart is zero when the press came before any valid hit, so the stroke
					// starts at the first hit point; any sound left playing is stopped first.
					if(dragStart == Vector2.zero)
					{
						if(sound_Touch != null)
							sound_Touch.Stop();
						
						dragStart.x = Mathf.Round(pixelUV.x);
						dragStart.y = Mathf.Round(pixelUV.y);
						preDrag.x = Mathf.Round(pixelUV.x);
						preDrag.y = Mathf.Round(pixelUV.y);
						
					}
									
					dragEnd.x = Mathf.Round(pixelUV.x);
					dragEnd.y = Mathf.Round(pixelUV.y);
						
						foreach(Texture2D Tempt in textures){
					
							if(Tempt != null){

									Debug.Log("dragStart : " + dragStart);
									Debug.Log("preDrag : " + preDrag);
									Debug.Log("dragEnd : " + dragEnd);
								
								Brush(dragEnd,preDrag,Tempt);
							}
						}
						
						
					if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd){
						sound_Touch.Play();

						// 230이펙트 클릭하면 일어나는 효과용 2013.5.27
						if(effect_Touch != null)
						Instantiate(effect_Touch, hit.point, effect_Touch.rotation);
					}
		
				}if(Input.GetKeyUp("mouse 0") && dragStart != Vector2.zero){
			
					// This runs only for a stroke that actually started, so a release with no
					// stroke leaves the clear texture alone.
					dragStart = Vector2.zero;
					
					dragEnd = Vector2.zero;
					
					if(RefleshMode) SetClearTexture();
					
					if(sound_Touch != null) sound_Touch.Stop();
					
				}
				
				preDrag = dragEnd;
				
		}
	}
	}

	
	/// <summary>
	/// Advances the colour index and wraps it; with three colours it goes 0→1→2→0, so each new
	/// press uses the next colour.
	/// </summary>
	public virtual  void  SelectIndexColor (){
		if(indexColor >= drawColors.Length -1){
			indexColor =0;
		}else{
			indexColor += 1;
		}
	}
	
	/// <summary>
	/// Clearing preDrag as well means the next Brush call gets a zero p2 and paints a single dot.
	/// </summary>
	public virtual  void  DragReset (){
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = Vector2.zero;
	}
	
	/// <summary>
	/// Stores the pointer position in mouse: the first touch on Android, and the mouse position on
	/// every other platform.
	/// </summary>
	public virtual  void  DragStart (){
		if(Application.platform == RuntimePlatform.Android){
			if(Input.touchCount > 0) mouse = Input.touches[0].position;
		}else{
			mouse = Input.mousePosition;
		}
	}
	
	/// <summary>
	/// Textures in formats other than ARGB32 or RGBA32 are left unchanged. Drawing.NumSamples is
	/// set on the type, so it is set to AntiAlias before each draw. The line uses the brush width
	/// and hardness in the current colour, then Apply uploads the change.
	/// </summary>
	public virtual  void  Brush ( Vector2 p1  ,  Vector2 p2  ,  Texture2D tex  ){
	
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32) return;
		
		Drawing.NumSamples = AntiAlias;
		
		if(p2 == Vector2.zero) p2 = p1;
		
		Drawing.PaintLine(p1,p2,brush.width,drawColors[indexColor],brush.hardness,tex);
		
		tex.Apply();
	}

	
	/// <summary>
	/// Paints a single dab at p1, with the same format check and brush settings as Brush.
	/// </summary>
	public virtual  void  BrushStart ( Vector2 p1  ,  Texture2D tex  ){
		
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32) return;
		
		Drawing.NumSamples = AntiAlias;
		
		Drawing.Paint(p1,brush.width,drawColors[indexColor],brush.hardness,tex);
		
		tex.Apply();
	}

	
	/// <summary>
	/// Paints white from p1 to p2 with the eraser width and hardness straight into baseTex, with no
	/// format check.
	/// </summary>
	public virtual  void  Eraser ( Vector2 p1  ,  Vector2 p2  ){
		Drawing.NumSamples = AntiAlias;
		
		if(p2 == Vector2.zero) p2 = p1;
		
		Drawing.PaintLine(p1,p2,eraser.width,Color.white,eraser.hardness,baseTex);
		
		baseTex.Apply();
	}

	
	/// <summary>
	/// Destroys the previous clear copy before making a new one, so repeated strokes don't pile up
	/// textures. It then points obj_ClearPlane and every obj_ClearPlanes entry at the new copy.
	/// </summary>
	public virtual  void  SetClearTexture (){
		Debug.Log("SetClearTexture");
		if(clearTex != null)
		{
			if(clone_ClearTexture != null) Destroy(clone_ClearTexture);
			clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0,0,0), Quaternion.identity);
			
			if(obj_ClearPlane != null) obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for(int i =0;i<obj_ClearPlanes.Length;i++) obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
		
	}

	public virtual  void  SetClearPicture (){
		// Samples32 stays in effect until the next Brush, BrushStart or Eraser call sets
		// NumSamples back to AntiAlias.
		Drawing.NumSamples = Samples.Samples32;
		
		// WHITE OUT THE TEXTURE
		Drawing.PaintAllTexture(resetColor,eraser.hardness,clone_PaintTexture);
		clone_PaintTexture.Apply();
		
		// 이미지는 다시 white로 만든다.
		if(tex != null)
		{
			Drawing.PaintAllTexture(resetColor,eraser.hardness,tex);
			tex.Apply();
		}
	}

	
	/// <summary>
	/// Clearing bStart makes Update return at once, which stops all painting, tutorial mode
	/// included.
	/// </summary>
	public virtual  void  TouchDisable (){
		bStart = false;
	}
	public virtual void Main(){}
}
