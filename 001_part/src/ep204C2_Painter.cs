/*
 * A Unity component that lets the player paint onto textured meshes with touch, the mouse, or a
 * scripted finger transform in tutorial mode. Update runs only while bStart is set by StartPaint,
 * and casts a ray from the pointer. It collects the textures of the paintable meshes hit, nearest
 * first, and turns the nearest hit's UV into pixel coordinates. While dragging, it calls Brush to
 * draw a segment from the previous point (preDrag) to the current one. Each press advances
 * indexColor through drawColors, and each release clears the drag state and, if RefleshMode is
 * set, gives the clear planes a fresh clone of clearTex.
 */
using UnityEngine;
using System;


[Serializable]
public class ep204C2_Painter : MonoBehaviour 
{
	
	public Texture2D baseTex;

	public Texture2D clearTex;

	/// <summary>
	/// Matched by index with obj_Clone_Texture in ResetData, so obj_Clone_Texture needs at least as
	/// many entries as this array.
	/// </summary>
	public GameObject[] obj_PaintPlane;

	public Texture2D[] obj_Clone_Texture;

	public GameObject obj_LinkPaintPlane;
	public GameObject[] obj_LinkPaintPlanes;
	
	public GameObject obj_ClearPlane;
	/// <summary>
	/// All clear planes, including obj_ClearPlane, show the same single clone of clearTex.
	/// </summary>
	public GameObject[] obj_ClearPlanes;
	
	public AudioSource sound_Touch;
	public Transform effect_Touch;

	Texture2D clone_PaintTexture;
	Texture2D clone_ClearTexture;

	/// <summary>
	/// A value of Vector2.zero means no stroke is active; the drag handlers return early while it
	/// is zero.
	/// </summary>
	private Vector2 dragStart;
	private Vector2 dragEnd;
	
	public Samples AntiAlias = Samples.Samples4;
	public ToolPaint_204 tool = ToolPaint_204.Brush;
	
	/// <summary>
	/// Indexed by indexColor, so it must hold at least one color before Brush runs.
	/// </summary>
	public Color[] drawColors;
	public Color resetColor = Color.white;
	
	public LineTool_e203_w2 lineTool;
	public BrushTool_e203_w2 brush;
	public EraserTool_e203_w2 eraser;
	
	
	/// <summary>
	/// When true, releasing the pointer calls SetClearTexture, which discards whatever was drawn on
	/// the clear planes.
	/// </summary>
	public bool RefleshMode = true;
	public bool TutorialMode = false;
	public Transform DrawFinger;
	
	// Used to store old mouse position to avoid duplicate events
	private Vector2 preDrag;
	
	
	// Temp
	private Vector2 mouse;
	public RaycastHit hit;
	public Renderer tempRenderer;
	public MeshCollider tempMeshCollider;
	public Texture2D tex;
	/// <summary>
	/// Per-frame buffer of textures to paint, filled in hit order; its length caps how many stacked
	/// surfaces one stroke can paint. It must be assigned, since Update calls Array.Clear on it.
	/// </summary>
	public Texture2D[] textures;
	private Vector2 pixelUV;

	private Texture2D tempTex;

	// Color Index
	private int indexColor = 0;
	
	// For painter bug
	private MeshCollider preMeshCollider;
	
	public bool bStart = false;
	public virtual void Start()
    {
		ResetData();
    }
		
    public virtual void ResetData ()
    {
		// Instantiate copies each texture, so painting changes the copies on the planes rather
		// than the assigned assets.
		clone_PaintTexture = (Texture2D)Instantiate(
						baseTex, 
						new Vector3(0, 0, 0),
						 Quaternion.identity);

		for(int n = 0 ; n < obj_PaintPlane.Length ; n++)
			obj_PaintPlane[n].renderer.material.mainTexture = 
					(Texture2D)Instantiate(
						obj_Clone_Texture[n], 
						new Vector3(0, 0, 0),
						 Quaternion.identity);
		
		if(clearTex != null)
		{
			
			clone_ClearTexture = (Texture2D)Instantiate(
						clearTex, 
						new Vector3(0, 0, 0),
						 Quaternion.identity);
			
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			for(int n = 0 ; n < obj_ClearPlanes.Length ; n++)
				obj_ClearPlanes[n].renderer.material.mainTexture = clone_ClearTexture;
		}
    }
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Nothing is painted until StartPaint has set bStart.
		if(!bStart)	return;
		if(TutorialMode)
		{
			// Tutorial mode paints every frame with no press check, following DrawFinger projected
			// into screen space.
			mouse = camera.WorldToScreenPoint(DrawFinger.position);
			if (!Physics.Raycast(camera.ScreenPointToRay(mouse), out hit))
				return;
			
			if(Time.timeScale == 0)	return;
			
			tempRenderer = hit.collider.renderer;
			tempMeshCollider = hit.collider as MeshCollider;
			
			if (tempRenderer == null || 
				tempRenderer.sharedMaterial == null || 
				tempRenderer.sharedMaterial.mainTexture == null ||
				tempMeshCollider == null)
				return;
			
			// The tutorial texture is kept in tex, which SetClearPicture also resets.
			tex = (Texture2D)tempRenderer.material.mainTexture;
			
			// UV from raycast hit
			pixelUV = hit.textureCoord;
			// Pixel coordinate on texture
			pixelUV.x *= tex.width;
			// UV runs 0 to 1, so u = 0.25 on a 512-pixel-wide texture gives x = 128.
			pixelUV.y *= tex.height;
			
			// Drag	
			dragEnd.x = Mathf.Round(pixelUV.x);
			dragEnd.y = Mathf.Round(pixelUV.y);
			
			// On the first frame preDrag is zero, so Brush turns the segment into a single dab at
			// dragEnd.
			Brush(dragEnd, preDrag, tex);
			
			preDrag = dragEnd;
		}
		else
		{	
			int n = 0;
			// Only Android and iPhone read touches; every other platform uses the mouse branch.
			if ((Application.platform == RuntimePlatform.Android) 
			|| (Application.platform == RuntimePlatform.IPhonePlayer)){
	            if (Input.touchCount > 0){
	                mouse = Input.touches[0].position;
	                RaycastHit[] hits = null;
					hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
					// Sorting by distance makes index 0 the nearest hit, which later supplies both
					// the pixel position and the effect's spawn point.
					Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
					// Moving off all colliders resets the drag, so a later Moved phase is ignored
					// until a new press.
					if (hits.Length == 0) {
						dragStart = Vector2.zero;
						dragEnd = Vector2.zero;
						preDrag = dragEnd;
					} else {
						if (Time.timeScale == 0)   return;
						// Clears last frame's entries so a surface no longer under the pointer is
						// not painted.
						Array.Clear(textures, 0, textures.Length);
						RaycastHit hitTemp = new RaycastHit();
						for (n = 0; n < hits.Length; n ++) {
							hitTemp = hits[n];
							// Any hit tagged CollisionBox blocks painting for the whole frame,
							// even if a paintable surface was hit first; a lifted finger still
							// ends the stroke.
							if (hitTemp.transform.gameObject.tag == "CollisionBox") {
								if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
									break;
								return;
							}
	                
							tempRenderer = hitTemp.collider.renderer;
							tempMeshCollider = hitTemp.collider as MeshCollider;
	                
							if (tempRenderer != null && tempRenderer.sharedMaterial != null
								&& tempRenderer.sharedMaterial.mainTexture != null
								&& tempMeshCollider != null) {
								// textures[n] follows the hits, nearest first.
								// Collection stops at the first hit that is not a paintable mesh,
								// or whose texture format Brush would skip.
								if (n < textures.Length) {
									textures[n] = (Texture2D)tempRenderer.material.mainTexture;
									
									if ((textures[n].format != TextureFormat.PVRTC_RGBA4)
										&& (textures[n].format != TextureFormat.RGBA32)
										&& (textures[n].format != TextureFormat.ARGB32)
										) { 
										break;
									}
									
									// Only the nearest hit sets pixelUV, so every collected
									// texture is painted at that same pixel position, whatever its
									// own UV.
									if (n == 0) {
										textures[0] = (Texture2D)tempRenderer.material.mainTexture;
										
										// UV from raycast hit
										pixelUV = hitTemp.textureCoord;
										// Pixel coordinate on texture
										pixelUV.x *= textures[0].width;
										pixelUV.y *= textures[0].height;
									}
								}
							} else {
								break;
							}
						}
						
						// A new touch records the stroke start, advances the color and stops the
						// touch sound.
						if (Input.touches[0].phase == TouchPhase.Began) {
							dragStart.x = Mathf.Round(pixelUV.x);
							dragStart.y = Mathf.Round(pixelUV.y);
							
							SelectIndexColor();
							if (sound_Touch != null)	sound_Touch.Stop();
						}
						
						if (Input.touches[0].phase == TouchPhase.Moved) {
							// Ignores movement from a touch whose Began frame did not land on a
							// surface.
							if (dragStart == (Vector2)Vector3.zero)
								return;
							dragEnd.x = Mathf.Round(pixelUV.x);
							dragEnd.y = Mathf.Round(pixelUV.y);
							
							foreach (Texture2D t in textures) {
								if (t != null) {
									Brush(dragEnd, preDrag, t);
								}
							}
							
							// The sound starts only when it is not already playing and the pointer
							// has left the start point, and each start spawns one effect at the
							// nearest hit.
							if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd)
							{
								sound_Touch.Play();
								if(effect_Touch != null)
									Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
							}
						}
						
						if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled){
							dragStart = Vector2.zero;
							dragEnd = Vector2.zero;
							
							if(RefleshMode == true)
								SetClearTexture();
							
							if(sound_Touch != null)	sound_Touch.Stop();
						}
						// Carries the current point into the next frame as the segment start;
						// after a release it is zero, so the next stroke begins with a dab.
						preDrag = dragEnd;
					}
				}
			} else {
				mouse = Input.mousePosition;
				
				RaycastHit[] hits = null;
				hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
				Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
				if (hits.Length == 0) {
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
					preDrag = dragEnd;
				} else {
					if (Time.timeScale == 0)   return;

					Array.Clear(textures, 0, textures.Length);
					RaycastHit hitTemp = new RaycastHit();
					for (n = 0; n < hits.Length; n ++) {
						hitTemp = hits[n];
						if (hitTemp.transform.gameObject.tag == "CollisionBox") {
							if (Input.GetKeyUp("mouse 0"))
								break;
							return;
						}
						
						tempRenderer = hitTemp.collider.renderer;
						tempMeshCollider = hitTemp.collider as MeshCollider;
						
						if (tempRenderer != null && tempRenderer.sharedMaterial != null
							&& tempRenderer.sharedMaterial.mainTexture != null
							&& tempMeshCollider != null) {
							if (n < textures.Length) {
								textures[n] = (Texture2D)tempRenderer.material.mainTexture;
								
								if ((textures[n].format != TextureFormat.PVRTC_RGBA4)
									&& (textures[n].format != TextureFormat.RGBA32)
									&& (textures[n].format != TextureFormat.ARGB32)
									) { 
									break;
								}
								
								if (n == 0) {
									textures[0] = (Texture2D)tempRenderer.material.mainTexture;
									
									// UV from raycast hit
									pixelUV = hitTemp.textureCoord;
									// Pixel coordinate on texture
									pixelUV.x *= textures[0].width;
									pixelUV.y *= textures[0].height;
								}
							}
						} else {
							break;
						}
					}
					
					// The t key fills the base texture and the tutorial texture with resetColor,
					// on the mouse path only.
					if(Input.GetKeyDown("t"))
						SetClearPicture();
					
					if (Input.GetKeyDown("mouse 0")){
						dragStart.x = Mathf.Round(pixelUV.x);
						dragStart.y = Mathf.Round(pixelUV.y);
						
						SelectIndexColor();
						if(sound_Touch != null)	sound_Touch.Stop();
					}
					else if (Input.GetKey("mouse 0"))
					{			
						// Use to fix bug about paint on more than 2 planes
						if(tempMeshCollider != preMeshCollider)
						{
							// Restarting here also advances the color, so crossing onto another
							// plane during one drag changes the color.
							dragStart.x = Mathf.Round(pixelUV.x);
							dragStart.y = Mathf.Round(pixelUV.y);
							
							SelectIndexColor();
							if(sound_Touch != null)	sound_Touch.Stop();
							
							preMeshCollider = tempMeshCollider;
						}
					
						// A zero start means the press happened off any surface, so nothing is
						// drawn.
						if(dragStart == (Vector2)Vector3.zero)
						{
							if(sound_Touch != null)	sound_Touch.Stop();
							return;
						}
						
						dragEnd.x = Mathf.Round(pixelUV.x);
						dragEnd.y = Mathf.Round(pixelUV.y);	
						
						foreach (Texture2D t in textures)
						{
							if (t != null) {
								Brush(dragEnd, preDrag, t);
							}
						}
						
						if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd)
						{
							sound_Touch.Play();
							if(effect_Touch != null)
								Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
						}
					}
					
					// Release is handled only if a stroke was active, which keeps a stray release
					// from refreshing the clear texture.
					if (Input.GetKeyUp("mouse 0")
						&& dragStart != Vector2.zero
						)
					{
						// End
						dragStart = Vector2.zero;
						dragEnd = Vector2.zero;
						
						if(RefleshMode == true)
							SetClearTexture();
						
						if(sound_Touch != null)	sound_Touch.Stop();
					}
					
					preDrag = dragEnd;
				}
			}
		}
	}
	
	/// <summary>
	/// Cycles the color index and wraps to 0, so with three colors it goes 0, 1, 2, 0; the first
	/// stroke therefore uses index 1.
	/// </summary>
	public virtual void SelectIndexColor ()
	{
		if(indexColor >= (drawColors.Length - 1))
			indexColor = 0;
		else
			indexColor ++;
		
	}
	
	public virtual void DragReset()
	{
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = Vector2.zero;
	}
	
	/// <summary>
	/// Stores the pointer position only; touch is read on Android alone.
	/// </summary>
	public virtual void DragStart ()
	{	
		if ( Application.platform == RuntimePlatform.Android ) {
			if ( Input.touchCount > 0 )
				mouse = Input.touches[0].position;
		} else {
			mouse = Input.mousePosition;
		}
	}
	
	/// <summary>
	/// Returns without painting for any format other than PVRTC_RGBA4, RGBA32 or ARGB32. A zero p2
	/// means there is no previous point, so the line collapses to a dab at p1. Apply uploads the
	/// changed pixels to the GPU.
	/// </summary>
	public virtual void Brush (Vector2 p1, Vector2 p2, Texture2D tex)
	{
		if ((tex.format != TextureFormat.PVRTC_RGBA4)
			&& (tex.format != TextureFormat.RGBA32)
			&& (tex.format != TextureFormat.ARGB32)
			) return;
		
		Drawing.NumSamples = AntiAlias;
		
		if (p2 == (Vector2)Vector3.zero) p2 = p1;
		
		Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply();	
	}
	/// <summary>
	/// Paints a single dab at p1 with the current brush settings, using the same format check as
	/// Brush.
	/// </summary>
	public virtual void BrushStart (Vector2 p1, Texture2D tex)
	{
		if ((tex.format != TextureFormat.PVRTC_RGBA4)
			&& (tex.format != TextureFormat.RGBA32)
			&& (tex.format != TextureFormat.ARGB32)
			) return;
		
		Drawing.NumSamples = AntiAlias;
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply();	
	}
	
	/// <summary>
	/// Paints white onto baseTex only, not onto the textures under the pointer.
	/// </summary>
	public virtual void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;
		if (p2 == (Vector2)Vector3.zero) p2 = p1;
		
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply();
	}
	
	/// <summary>
	/// Replaces the clear planes' texture with a fresh copy of clearTex, which discards anything
	/// painted on them; obj_ClearPlanes must not be null when clearTex is set.
	/// </summary>
	public virtual void SetClearTexture()
	{
		Debug.Log ("SetClearTexture");
		if(clearTex != null)
		{
			
			// A new clone is made on each call. The previous one is destroyed first.
			if(clone_ClearTexture != null)
				Destroy(clone_ClearTexture);
			clone_ClearTexture = (Texture2D)Instantiate(
						clearTex, 
						new Vector3(0, 0, 0),
						 Quaternion.identity);
			
			if(obj_ClearPlane != null)
				obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for(int n = 0 ; n < obj_ClearPlanes.Length ; n++)
				obj_ClearPlanes[n].renderer.material.mainTexture = clone_ClearTexture;
		}
	}
	/// <summary>
	/// Fills whole textures with resetColor at 32 samples. The sample setting does not carry over
	/// to later strokes, because Brush sets Drawing.NumSamples from AntiAlias on each call.
	/// </summary>
	public virtual void SetClearPicture()
	{
		Drawing.NumSamples = Samples.Samples32;
		Drawing.PaintAllTexture(resetColor, eraser.hardness, baseTex);
		baseTex.Apply();
		
		if(tex != null)
		{
			Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
			tex.Apply();
		}
		
	}
	
	virtual public void StartPaint() {
		bStart = true;
	}
	
	virtual public void StopPaint() {
		bStart = false;
	}
}


/// <summary>
/// Plain serializable settings holders whose constructors set default values.
/// </summary>
[Serializable]
public class LineTool_ep204
{
	public float width;
	
	public LineTool_ep204()
	{
		width = 1;
	}
}
[Serializable]
public class EraserTool_ep204
{
	public float width;
	public float hardness;
	public EraserTool_ep204()
	{
		width = 1;
		hardness = 1;
	}
}
[Serializable]
public class BrushTool_ep204
{
	public float width;
	public float hardness;
	public float spacing;
	
	/// <summary>
	/// hardness is not set here, so it keeps the float default of 0.
	/// </summary>
	public BrushTool_ep204()
	{
		width = 1;
		spacing = 10;
	}
}
[Serializable]
public class Stroke_ep204
{
	public bool enabled;
	public float width;
	
	public Stroke_ep204()
	{
		width = 1;
	}
}
