/*
 * Lets the player paint onto a textured plane by dragging the mouse, with small serializable
 * holders for eraser, brush and stroke settings. Update does nothing until StartDrawing sets
 * bStart. After that it raycasts from the camera each frame and turns the plane hit's texture
 * coordinates into pixel positions. DrawBrush then paints a segment from last frame's point
 * (preDrag) to the current one (dragEnd) into every texture in textures. InputDown records
 * dragStart on press and EndBrush clears the points on release, with Vector2.zero meaning "no
 * point yet" throughout.
 */
using UnityEngine;

[System.Serializable]
public class EraserTool_e203_w2_2
{
	public	float		width;
	public	float		hardness;

	public EraserTool_e203_w2_2()
	{
		width		= 1;
		hardness	= 1;
	}
}

[System.Serializable]
public class BrushTool_e203_w2_2
{
	public	float		width;
	public	float		hardness;
	public	float		spacing;

	public BrushTool_e203_w2_2()
	{
		// Only width and spacing get defaults here; hardness keeps the float default of 0 unless
		// set in the inspector.
		width		= 1;
		spacing		= 10;
	}
}

[System.Serializable]
public class Stroke_e203_w2_2
{
	public	bool		enabled;
	public	float		width;

	public Stroke_e203_w2_2()
	{
		width		= 1;
	}
}

[System.Serializable]
public class painter_e203_w2_2 : MonoBehaviour
{
	public GameObject	GameController;
	public Texture2D	baseTex;
	public Texture2D	clearTex;
	public GameObject	obj_PaintPlane;
	public GameObject[]	obj_PaintPanels;
	public GameObject	obj_LinkPaintPlane;
	public GameObject[]	obj_LinkPaintPlanes;
	public GameObject	obj_ClearPlane;
	public GameObject[]	obj_ClearPlanes;
    public AudioSource sound_Touch;
    public Transform effect_Touch;

    /// <summary>
    /// Copy of baseTex made by each ResetData and shared as the same object by the paint plane and
    /// every link plane.
    /// </summary>
    private Texture2D	clone_PaintTexture;
	private Texture2D	clone_ClearTexture;

	/// <summary>
	/// Stroke points in texture pixels; Vector2.zero doubles as the unset marker.
	/// </summary>
	private Vector2		dragStart;
	private Vector2		dragEnd;

	public	Samples		AntiAlias		= Samples.Samples4;
	public	Tool_e203_w2	tool			= Tool_e203_w2.Brush;
	public bool bRandomColorSelectMode = false;
	public Color[] drawColors;
	public Color resetColor = Color.white;

	public LineTool_e203_w2      lineTool;
	public BrushTool_e203_w2     brush;
	public EraserTool_e203_w2    eraser;
	public bool RefleshMode = true;
	public bool TutorialMode = false;
	public Transform DrawFinger;
	
	/// <summary>
	/// Previous frame's dragEnd, which Brush uses as the start of the next segment.
	/// </summary>
	private Vector2 preDrag;
	private Vector2 mouse;
	public RaycastHit hit;
	public Renderer tempRenderer;
	public MeshCollider tempMeshCollider;
	
	public Texture2D tex;
	public Texture2D[] textures;
	private Vector2 pixelUV;
	private Texture2D tempTex;
	
	/// <summary>
	/// Index into drawColors; Brush reads drawColors[indexColor], so it must stay below
	/// drawColors.Length.
	/// </summary>
	private int indexColor = 0;
	private int prevTargetIndex = 0;
	
	public bool bStart = false;
	public virtual void Start () {
		// Order matters: the clearTex copy goes on first, then ResetData replaces it with a
		// baseTex copy and destroys the clearTex copy, whose name Instantiate suffixed with
		// "(Clone)".
		bStart = false;
		SetClearTexture_2();
		ResetData();
	}
	
	public virtual void ResetData() {
		// The old texture is read before the swap so a copy from an earlier reset can be
		// destroyed; the "(Clone)" name test leaves textures not made by Instantiate alone.
		Texture oldTex = (obj_PaintPlane != null) ? obj_PaintPlane.renderer.material.mainTexture : null;
		clone_PaintTexture = (Texture2D)Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);
		if(obj_PaintPlane != null)	obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		if(oldTex != null && oldTex != clone_PaintTexture && oldTex.name.EndsWith("(Clone)"))	Destroy(oldTex);
		if(obj_LinkPaintPlane != null)	obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		// Link planes get the same texture object, so each stroke shows on them too.
		if(obj_LinkPaintPlanes.Length > 0)
		{
			for(int i=0; i<obj_LinkPaintPlanes.Length; i++)
				obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;				
		}
	}
	
	public virtual void Update () {
		if(!bStart) return;
		int index = 0;
		RaycastHit[] hits = null;
		RaycastHit hit = new RaycastHit();
		
		if (Input.GetMouseButtonDown(0)) 
		{
			// Runs on the press frame before the hold branch below, so dragStart is set before the
			// first DrawBrush.
			InputDown ();
		}
		
		if(Input.GetMouseButton(0))
		{
			mouse = Input.mousePosition;
			hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100);
			
			// No hits drops the stroke; the early return also skips EndBrush and the preDrag
			// update for this frame.
			if(hits.Length < 1)
			{
				dragStart 	= Vector2.zero;
				dragEnd 	= Vector2.zero;
				preDrag 	= dragEnd;
				
				return;
			}
			
			if(Time.timeScale == 0) return;
			
			for(index = 0; index < hits.Length; index++)
			{
				hit = hits[index];
				
				//GameObject.CollisionBox Check
				if(hit.transform.gameObject.tag == "CollisionBox")
				{
					return;
				}
				
				if(hit.transform.gameObject == obj_PaintPlane)
				{
					tempRenderer 		= obj_PaintPlane.collider.renderer;
					tempMeshCollider 	= obj_PaintPlane.collider as MeshCollider;
			
					// RaycastHit.textureCoord is only meaningful for MeshCollider hits, so the
					// plane needs one plus a textured material.
					if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
					{
						break;
					}
			
					// The plane's texture goes into textures[0], whichever hit index found the plane.
					if(textures.Length > 0)
					{
						textures[0] = (Texture2D)tempRenderer.material.mainTexture;
						
						if(textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGB24)
						{
							break;
						}
						
						{						
							
							//Coordinate Change -> UV
							pixelUV = hit.textureCoord;
							// UV runs 0..1; for example, UV (0.25, 0.5) on a 512x256 texture gives
							// pixel (128, 128).
							pixelUV.x *= textures[0].width;
							pixelUV.y *= textures[0].height;

							// A false result ends the frame at once, skipping EndBrush and the
							// preDrag update.
							if(!DrawBrush(hit.point)) return;
						}
					}				
				}

			}
		}
		
		// Clearing on release means the next stroke begins with preDrag at zero, so its first
		// segment is a dot.
		if(Input.GetMouseButtonUp(0)) EndBrush();
		
		preDrag = dragEnd;
	}
	
	/// <summary>
	/// Uses the same hit search as Update, but only stores the rounded press position in dragStart
	/// and stops the touch sound; it paints nothing.
	/// </summary>
	public virtual void InputDown(){
		int index = 0;
		RaycastHit[] hits = null;
		RaycastHit hit = new RaycastHit();
		
		mouse 	= Input.mousePosition;
		hits 	= Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100);
		
		if(hits.Length < 1)
		{
			dragStart 	= Vector2.zero;
			dragEnd 	= Vector2.zero;
			preDrag 	= dragEnd;
			
			return;
		}
		
		if(Time.timeScale == 0) return;
		
		for(index = 0; index < hits.Length; index++)
		{
			hit = hits[index];
			
			//GameObject.CollisionBox Check
			if(hit.transform.gameObject.tag == "CollisionBox")
			{
				return;
			}
			
			if(hit.transform.gameObject == obj_PaintPlane)
			{
				tempRenderer 		= obj_PaintPlane.collider.renderer;
				tempMeshCollider	= obj_PaintPlane.collider as MeshCollider;
		
				if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) return;
		
				if(textures.Length > 0)
				{
					textures[0] = (Texture2D)tempRenderer.material.mainTexture;
					
					if(textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGB24) return;
					
					{						
						
						//Coordinate Change -> UV
						pixelUV = hit.textureCoord;
						pixelUV.x *= textures[0].width;
						pixelUV.y *= textures[0].height;
				
						dragStart.x 	= Mathf.Round(pixelUV.x);
						dragStart.y 	= Mathf.Round(pixelUV.y);
						
						Debug.Log("drag Start: " + dragStart);
						
						//Sound
						if(sound_Touch != null) sound_Touch.Stop();
					}
				}				
			}
		}
	}
	
	public virtual bool DrawBrush(Vector3 hitPoint)
	{		
		dragEnd.x 	= Mathf.Round(pixelUV.x);
		dragEnd.y 	= Mathf.Round(pixelUV.y);
						
		// Zero is the unset marker, so a hit that rounds to pixel (0,0) is never painted.
		if(dragEnd == Vector2.zero)
		{
			Debug.Log("dragEnd is Zero...");		
			return false;
		}
		
		// Stops at the first null entry; textures before it have already been painted this frame.
		foreach(Texture2D ui in textures){
			if(ui != null)
            {
                Brush(dragEnd, preDrag, ui);
            }
			else
			{
				return false;
			}
		}
			
		// The sound restarts only after it has finished and once the pointer has left the press
		// point; the effect spawns at the world hit point.
		if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd)
		{
			sound_Touch.Play();
            if(effect_Touch != null)
            {
                Instantiate(effect_Touch, hitPoint, effect_Touch.rotation);
            }
            
		}
		
		return true;
	}
	
	public virtual void EndBrush()
	{
        // Already cleared: returns without logging or stopping the sound again.
        if (dragStart == Vector2.zero && dragEnd == Vector2.zero && preDrag == Vector2.zero) return;
        Debug.Log("End Brush...");

        dragStart	= Vector2.zero;
		dragEnd 	= Vector2.zero;
		preDrag 	= Vector2.zero;
		
		if(sound_Touch != null) sound_Touch.Stop();
	}
	
	public virtual void SelectIndexColor()
	{
		if(bRandomColorSelectMode)
			indexColor = UnityEngine.Random.Range(0, drawColors.Length);
		else
		{
			// Sequential mode wraps: with 3 colours the index runs 0, 1, 2, 0.
			if(indexColor >= drawColors.Length-1) indexColor = 0;
			else indexColor++;
		}
	}
	
	public virtual void DragReset()
	{
        dragStart = Vector2.zero;
        dragEnd = Vector2.zero;
        preDrag = Vector2.zero;
    }
	
	public virtual void DragStart()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if(Input.touchCount > 0)
				mouse = Input.touches[0].position;
		}
		else mouse	= Input.mousePosition;
	}
	
	public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
	{
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24) Debug.Log("Brush Return");
		else
		{
			Drawing.NumSamples 		= AntiAlias;
			
			// A zero start means a fresh stroke, so the segment collapses to a dot at p1.
			if(p2 == (Vector2)Vector3.zero) p2 = p1;
			
			Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);		
			// Apply uploads the changed pixels so the stroke becomes visible.
			tex.Apply();
		}
	}
	
	public virtual void BrushStart(Vector2 p1, Texture2D tex)
	{
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24) return;
		Drawing.NumSamples = AntiAlias;
		
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);		
		tex.Apply();
	}
	
	public virtual void Eraser(Vector2 p1, Vector2 p2)
	{
		Debug.Log("Eraser 1~~~~~");
		
		Drawing.NumSamples 		= AntiAlias;
		
		if(p2 == (Vector2)Vector3.zero) p2 = p1;
		
		// Writes white straight into baseTex, which later ResetData calls copy from.
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);		
		baseTex.Apply();
	}
	
	public virtual void Eraser(Vector2 p1, Vector2 p2, Texture2D tex)
	{
		Debug.Log("Eraser 2~~~~~");
		
		Drawing.NumSamples 		= AntiAlias;
		
		if(p2 == (Vector2)Vector3.zero) p2 = p1;
		
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, tex);		
		tex.Apply();
	}

	public virtual void SetClearTexture_2()
	{
		Debug.Log ("SetClearTexture_2 1");
		
		if(clearTex != null)
		{
			Debug.Log ("SetClearTexture_2 2");
			
			dragStart	= Vector2.zero;
			dragEnd		= Vector2.zero;
			preDrag		= dragEnd;
			
			clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
			obj_PaintPlane.renderer.material.mainTexture = clone_ClearTexture;
		}
	}
	
	/// <summary>
	/// Enables Update's input handling.
	/// </summary>
	public virtual void StartDrawing(bool isChangeColor)
	{
        Debug.Log("StartDrawing_2");
        bStart = true;
	}
	
	public virtual void EndDrawing_2()
	{
        Debug.Log("EndDrawing_2");
        bStart = false;
	}
	
	/// <summary>
	/// Moves painting to obj_PaintPanels[targetIndex], gives it a fresh baseTex copy and a random
	/// colour, then sends that index to the plane's parent; DontRequireReceiver ignores a parent
	/// that has no SetColor.
	/// </summary>
	public virtual void SetTargetPlane_Game1_2(int targetIndex)
	{
		Debug.Log("======SetTargetPlane_Game1_2====== targetIndex=" + targetIndex);
		
		obj_PaintPlane = obj_PaintPanels[targetIndex];
		ResetData();
		
		indexColor = UnityEngine.Random.Range(0, drawColors.Length);
		
		obj_PaintPlane.transform.parent.SendMessage("SetColor", indexColor, SendMessageOptions.DontRequireReceiver);		
	}

	
	public virtual void Main () {}
}
