/*
 * Lets the player paint onto textures with the mouse, a touch, or a scripted finger transform,
 * with the ray pointing from the camera at the touched surface. ResetData gives the paint planes
 * and clear planes their own copies of baseTex and clearTex, so painting never edits the assets
 * themselves. Each frame, Update casts a ray and collects the paintable textures along it. It
 * turns the nearest hit's UV into pixel coordinates and, while the pointer is held, calls Brush to
 * draw a line from the previous point to the current one. dragStart, dragEnd and preDrag carry the
 * stroke between frames, and Vector2.zero marks that no stroke is active.
 */
using System;
using UnityEngine;

[Serializable]
public class painter : MonoBehaviour {
	
	// POUR RECOPIER LA TEXTURE
	public Texture2D baseTex;
	public Texture2D clearTex;
	
	public GameObject obj_PaintPlane;
	public GameObject obj_LinkPaintPlane;
	public GameObject[] obj_LinkPaintPlanes;
	public GameObject obj_ClearPlane;
	public GameObject[] obj_ClearPlanes;
	public AudioSource sound_Touch;
	
	public Transform effect_Touch;
	
	/// <summary>
	/// Copy of baseTex shared by every paint plane, so one stroke shows on all of them;
	/// SetClearPicture fills it with resetColor.
	/// </summary>
	private Texture2D clone_PaintTexture;
	
	private Texture2D clone_ClearTexture;
	
	/// <summary>
	/// Pixel coordinates of the stroke's first point; Update ignores drags while this is zero.
	/// </summary>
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
	
	public bool TutorialMode = false;
	
	public Transform DrawFinger;
	/// <summary>
	/// Point drawn in the previous frame, passed to Brush as p2; when it is zero, Brush draws a
	/// single dab at the current point.
	/// </summary>
	private Vector2 preDrag;
	
	public virtual void Start () {
		ResetData();
			
	}
	
	public virtual void ResetData(){
		
		// Instantiate makes a new texture each call, so the planes below all point at the same
		// fresh copy.
		clone_PaintTexture = (Texture2D) Instantiate(baseTex, new Vector3(0,0,0), Quaternion.identity);
		
		if(obj_PaintPlane != null)obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		if(obj_LinkPaintPlane != null)obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		int i =0;
		if(obj_LinkPaintPlanes.Length >0){
			for(i=0;i <obj_LinkPaintPlanes.Length;i++){
				obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
			}
		}
		
		if(clearTex != null){
			clone_ClearTexture = (Texture2D) Instantiate(clearTex, new Vector3(0,0,0), Quaternion.identity);
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for(i =0;i < obj_ClearPlanes.Length;i++){
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
			}
		}
		
		
	}
	
	
	private Vector2 mouse;
	
	// To hold our ray information whenever user clicks
	public RaycastHit hit;
	public Renderer tempRenderer;
	public MeshCollider tempMeshCollider;
	public Texture2D tex;
	public Texture2D[] textures;
	Vector2 pixelUV;
	// Unity update function called once per frame
	
	Texture2D tempTex;
	
	int indexColor;
	
	/// <summary>
	/// Update returns at once until this is true, and this class never sets it.
	/// </summary>
	public bool bStart = false;
	
	public virtual void Update() {
		
		if(bStart == false) return;
		
		// Tutorial mode projects DrawFinger to the screen and paints on every frame it hits a
		// surface, with no press needed and no colour change.
		if (TutorialMode == true){
			
			mouse = camera.WorldToScreenPoint(DrawFinger.position);
			// Create a raycast from the mouse position to the scene
			
			if (Physics.Raycast(camera.ScreenPointToRay(mouse), out hit)) {
				// Only if raycast hits a collider edit it
				if(Time.timeScale == 0)return;
				
				tempRenderer =  hit.collider.renderer;
				tempMeshCollider = hit.collider as MeshCollider;
				
				if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null){
					
				}else{
					
					tex = (Texture2D) tempRenderer.material.mainTexture;
					pixelUV = hit.textureCoord;
					// UV becomes pixels, e.g. UV (0.25, 0.5) on a 512x256 texture gives (128,
					// 128).
					pixelUV.x *= tex.width;
					pixelUV.y *= tex.height;
					
					dragEnd.x = Mathf.Round(pixelUV.x);
					dragEnd.y = Mathf.Round(pixelUV.y);
					
					Brush (dragEnd, preDrag, tex);
					preDrag = dragEnd;
					
				}
			}
			
			return;
			
			
		}
		
		
		
		
		int j =0;
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
			
			// IF EMPTY TOUCH
			if(Input.touchCount <= 0){
				return;
			}else{
				mouse = Input.touches[0].position;
			}
		}else{
			mouse = Input.mousePosition;
		}
		
		
		
		RaycastHit[] hits;
		// RaycastAll returns hits in no set order, so they are sorted nearest first, within 100
		// units.
		hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
		Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
		
		// With nothing under the pointer the stroke resets, so the next hit starts a new line
		// rather than joining to an old point.
		if (hits.Length == 0){
			dragStart = Vector2.zero;
			dragEnd = Vector2.zero;
			preDrag = dragEnd;
			
		}else{
			// Only if raycast hits a collider edit it
			
			if(Time.timeScale == 0)return;
			
			RaycastHit hit_temp = new RaycastHit();
			// Cleared every frame so textures collected in earlier frames are not painted again.
			Array.Clear(textures, 0, textures.Length);
			for(j = 0; j < hits.Length;j++){
				
				hit_temp = hits[j];
				// A hit tagged "CollisionBox" anywhere along the ray blocks painting for this
				// frame, even if a paintable surface was hit first; a release still ends the stroke.
				if(hit_temp.transform.gameObject.tag == "CollisionBox"){
					if(Input.GetKeyUp("mouse 0") || (Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled))) break;
					return;
				}
				
				tempRenderer =  hit_temp.collider.renderer;
				tempMeshCollider = hit_temp.collider as MeshCollider;
				
				// The loop stops at the first hit that cannot be painted, so surfaces behind it
				// are not painted this frame.
				if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null){
					break;
				}else{
					
					// Only the first textures.Length hits are collected; deeper hits are skipped.
					if(j < textures.Length ){
						textures[j] = (Texture2D) tempRenderer.material.mainTexture;
						
						// Only ARGB32 and RGB24 textures are painted, the same test Brush makes.
						if(textures[j].format != TextureFormat.ARGB32 && textures[j].format != TextureFormat.RGB24){
							break;
						}
						
						// Pixel coordinates come from the nearest hit only, and every collected
						// texture is painted at those coordinates. Layers line up only if they
						// share size and UV layout.
						if(j==0){
							textures[0] = ( Texture2D ) tempRenderer.material.mainTexture;
							pixelUV = hit_temp.textureCoord;
							pixelUV.x *= textures[0].width;
							pixelUV.y *= textures[0].height;
						}	
					
					}
				
				}
			}
			
			
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
				
				// A touch goes through three steps: Began records the start, Moved paints, and
				// Ended or Canceled closes the stroke.
				if(Input.touches[0].phase == TouchPhase.Began){
					dragStart.x = Mathf.Round(pixelUV.x);
					dragStart.y = Mathf.Round(pixelUV.y);
					
					// Each new stroke moves to the next colour in drawColors.
					SelectIndexColor();
					
					if(sound_Touch != null){
						sound_Touch.Stop();
					}
					
				}else if(Input.touches[0].phase == TouchPhase.Moved){
					// A move without a Began over a surface leaves dragStart at zero, so nothing
					// is painted.
					if(dragStart == Vector2.zero){
						return;
					}
					
					dragEnd.x = Mathf.Round(pixelUV.x);
					dragEnd.y = Mathf.Round(pixelUV.y);
					
					foreach (Texture2D l_tempTex in textures){
						if(l_tempTex != null){
							Brush(dragEnd, preDrag, l_tempTex);
						}
					}
					
					if (sound_Touch != null){
						// The sound and effect start only when the sound is idle and the point has
						// left the start pixel. The effect appears at the nearest hit point.
						if (!sound_Touch.isPlaying && dragStart != dragEnd) {
							sound_Touch.Play();
							
							if(effect_Touch != null) Instantiate(effect_Touch,hits[0].point, effect_Touch.rotation);
						}
					}	
					
				}else if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled){
					
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
					
					// With RefleshMode on, each finished stroke gets a fresh copy of the clear
					// overlay.
					if(RefleshMode == true){
						SetClearTexture();
					}
					
					if(sound_Touch != null)sound_Touch.Stop();
				}
				
			}else{
				
				// The T key fills the painting with resetColor on desktop.
				if(Input.GetKeyDown("t")){
					SetClearPicture();
				}
				
				if(Input.GetKeyDown("mouse 0")){
					dragStart.x = Mathf.Round(pixelUV.x);
					dragStart.y = Mathf.Round(pixelUV.y);
					
					SelectIndexColor();
					
					if(sound_Touch != null){
						sound_Touch.Stop();
					}
					
				}else if(Input.GetKey("mouse 0")){
					if(dragStart == Vector2.zero){
						if(sound_Touch != null)sound_Touch.Stop();
						return;
					}
					
					dragEnd.x = Mathf.Round(pixelUV.x);
					dragEnd.y = Mathf.Round(pixelUV.y);
					
					foreach (Texture2D l_tempTex in textures){
						if(l_tempTex != null){
							Brush(dragEnd, preDrag, l_tempTex);
						}
					}
					
					if (sound_Touch != null){
						if (!sound_Touch.isPlaying && dragStart != dragEnd) {
							sound_Touch.Play();
							
							if(effect_Touch != null) Instantiate(effect_Touch,hits[0].point, effect_Touch.rotation);
						}
					}
				}
				
				// A release only closes a stroke that is active, so a release off any surface does
				// nothing here.
				if(Input.GetKeyUp("mouse 0") && dragStart != Vector2.zero){
					
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
					
					if(RefleshMode == true){
						SetClearTexture();
					}
					
					if(sound_Touch != null)sound_Touch.Stop();
				}
			}
			
			// After a release, dragEnd is zero, so the next stroke does not link to this one.
			preDrag = dragEnd;
			
			
		}  // RAY CAST ELSE
	}
	
	public virtual void SelectIndexColor(){
		
		// Steps through drawColors in a loop, e.g. with 3 colours the index goes 0, 1, 2, 0.
		if(indexColor >= drawColors.Length-1)indexColor = 0;
		else indexColor ++;
		
	}
	
	public virtual void DragReset(){
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = Vector2.zero;
	}
	
	/// <summary>
	/// Only stores the pointer position in mouse. The touch is read only on Android; other
	/// platforms use Input.mousePosition.
	/// </summary>
	public virtual void DragStart(){
		
		if(Application.platform == RuntimePlatform.Android){
			// IF EMPTY TOUCH
			if(Input.touchCount > 0){
				mouse = Input.touches[0].position;
			}
		}else{
			mouse = Input.mousePosition;
		}
		
	}
	
	/// <summary>
	/// Draws a line from p1 to p2 with the brush width and hardness in the current colour. Apply
	/// then sends the changed pixels to the GPU.
	/// </summary>
	public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex){
		
		if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24) return;
		
		Drawing.NumSamples =  AntiAlias;
		if ( p2 == Vector2.zero) p2 = p1;
		Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply ();
	}
	
	/// <summary>
	/// Paints a single dab at p1 rather than a line.
	/// </summary>
	public virtual void BrushStart(Vector2 p1,  Texture2D tex){
		if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24) return;
		
		Drawing.NumSamples =  AntiAlias;
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply ();
	}
	
	
	/// <summary>
	/// Paints white onto baseTex itself, not onto the copy the planes show.
	/// </summary>
	public virtual void Eraser(Vector2 p1, Vector2 p2){
		Drawing.NumSamples =  AntiAlias;
		if ( p2 == Vector2.zero) p2 = p1;
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply ();
	}
	
	public virtual void SetClearTexture(){
		
		Debug.Log("SetClearTexture");
		if(clearTex != null){
			// A fresh copy of clearTex brings back the overlay after each stroke. The previous
			// copy is destroyed here.
			if(clone_ClearTexture != null)Destroy(clone_ClearTexture);
			clone_ClearTexture = (Texture2D) Instantiate(clearTex, new Vector3(0,0,0), Quaternion.identity);
			if(obj_ClearPlane != null)obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for(int i =0;i < obj_ClearPlanes.Length;i++){
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
			}
		}
		
		
	}
	
	/// <summary>
	/// Fills the painted copy and tex with resetColor. In this class, tex is set only on the
	/// tutorial path.
	/// </summary>
	public virtual void SetClearPicture(){
		// This stays in Drawing.NumSamples until the next Brush or Eraser call sets it back to
		// AntiAlias.
		Drawing.NumSamples =  Samples.Samples32;
		
		Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
		clone_PaintTexture.Apply ();
		
		if(tex != null){
			Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
			tex.Apply ();
		}
		
		
	}
}

/// <summary>
/// Settings holder whose width starts at 1.
/// </summary>
[Serializable]
public class LineTool2{
	public float width;
	public LineTool2 () {
		width = 1;
	}
}

[Serializable]
public class EraserTool2{
	public float width;
	
	/// <summary>
	/// Starts at 1, while BrushTool2.hardness starts at 0.
	/// </summary>
	public float hardness =1;
	
	public EraserTool2 () {
		width = 1;
	}
}

/// <summary>
/// Brush settings: width starts at 1, spacing at 10, and hardness at 0.
/// </summary>
[Serializable]
public class BrushTool2{
	public float width;
	
	public float hardness;
	
	public float spacing;
	
	public BrushTool2 () {
		width = 1;
		spacing = 10;
	}
}

/// <summary>
/// Stroke settings: enabled starts false and width starts at 1.
/// </summary>
[Serializable]
public class Stroke2{
	public bool enabled;
	public float width;
	public Stroke2 () {
		width = 1;
	}
}
