/*
 * Paints strokes onto the textures under the pointer with the Drawing helper. ResetData gives the
 * paint planes and the clear planes their own instantiated copies of baseTex and clearTex, so
 * strokes do not land on those source assets. Once bStart is set, Update raycasts from this
 * object's camera every frame. In tutorial mode it follows DrawFinger and paints on the nearest
 * hit texture. Otherwise it uses the first touch on iPhone and Android, or the mouse elsewhere,
 * collects the textures along the sorted hits, and paints the segment from preDrag to dragEnd into
 * each of them. SelectIndexColor picks the colour at the start of each stroke, and with
 * RefleshMode on, ending a stroke replaces the clear texture with a fresh copy.
 */
using UnityEngine;

public class Painter_S102_C2 : MonoBehaviour {

  // Public member data
  public Samples AntiAlias = Samples.Samples4;
  public Tool_S102_C2 tool = Tool_S102_C2.Brush;
  public Texture2D baseTex;
  public Texture2D clearTex;
  public GameObject obj_PaintPlane;
  public GameObject obj_LinkPaintPlane;
  public GameObject[] obj_LinkPaintPlanes;
  public GameObject obj_ClearPlane;
  public GameObject[] obj_ClearPlanes;
  public bool bRandomColorSelectMode = false;                       
  public Color[] drawColors;
  public Color resetColor = Color.white;
  public LineTool_e203_w2 lineTool;
  public BrushTool_e203_w2 brush;
  public EraserTool_e203_w2 eraser;
  public bool RefleshMode = true;
  public bool TutorialMode = false; 									//튜토리얼
	
  public AudioSource sound_Touch;
	public Transform effect_Touch;
	public Transform DrawFinger; 									//튜토리얼
	
  private Vector2 dragStart;
  private Vector2 dragEnd;
  private Vector2 preDrag;
  private Vector2 mouse;
  private Texture2D clone_PaintTexture;
  private Texture2D clone_ClearTexture;

  public RaycastHit hit;
  public Renderer tempRenderer;
  public MeshCollider tempMeshCollider;
  private Vector2 pixelUV;
  public Texture2D tex;
  public Texture2D[] textures;

  private Texture2D tempTex;

  private int indexColor = 0;
	public bool bStart;

    void Start()
    {
        ResetData();
    }

    public virtual void ResetData()
    {
		// The main plane and every linked plane share this one copy, so a stroke on any of them
		// shows on all.
		clone_PaintTexture = Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity)as Texture2D;
        if (obj_PaintPlane != null)
            obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
        if (obj_LinkPaintPlane != null)
            obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;

        if (obj_LinkPaintPlanes.Length != 0)
        {
            for (int i = 0; i < obj_LinkPaintPlanes.Length; i++)
                obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
        }

		// When clearTex is set, obj_ClearPlane and every entry of obj_ClearPlanes receive the same
		// fresh copy.
		if (clearTex != null)
		{
			clone_ClearTexture 		= Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity)as Texture2D;
			obj_ClearPlane.renderer.material.mainTexture 	= clone_ClearTexture;
			
			for (int i = 0; i < obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
    }

    void Update()
    {
		if( bStart == false ) return; //튜토리얼
		
		if( TutorialMode == true ) //튜토리얼
		{
			// In tutorial mode the brush follows the screen position of the DrawFinger object
			// rather than player input.
			mouse = camera.WorldToScreenPoint(DrawFinger.position);
			
			if( !Physics.Raycast(camera.ScreenPointToRay(mouse), out hit) ) return;
			
			if(Time.timeScale == 0) return;
			
        tempRenderer = hit.collider.renderer;
        tempMeshCollider = hit.collider as MeshCollider;

        // Only a MeshCollider gives a usable hit.textureCoord, so hits on other colliders or on
        // untextured renderers are skipped.
        if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null
            || tempMeshCollider == null)
            return;

        tex = tempRenderer.material.mainTexture as Texture2D;
        // UVs run from 0 to 1 and are scaled to pixels; uv (0.25, 0.5) on a 512x256 texture gives
        // (128, 128).
        pixelUV = hit.textureCoord;
        pixelUV.x *= tex.width;
        pixelUV.y *= tex.height;

        dragEnd.x = Mathf.Round(pixelUV.x);
        dragEnd.y = Mathf.Round(pixelUV.y);

		// On the first frame preDrag is zero, so Brush stamps a single dot at dragEnd instead of
		// drawing a line.
		Brush(dragEnd, preDrag, tex);

        preDrag = dragEnd;
		}
		else
		{
			int i = 0;

			//모바일
			
			if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
			{
				 // Only the first touch is read; any other fingers are ignored.
				 if (Input.touchCount > 0)
				{
					mouse = Input.touches[0].position;
					
	        RaycastHit[] hits = null;
	        hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);
	        // Sorting nearest first makes index 0 the front surface, whose UV sets the pixel
	        // position for every texture behind it.
	        System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
					
	        // With nothing under the pointer the drag state resets, so the next surface touched
	        // starts a new line instead of joining the old one.
	        if (hits.Length == 0)
	        {
	            dragStart = Vector2.zero;
	            dragEnd = Vector2.zero;
	            preDrag = dragEnd;
	        }
	        else
	        {
						if(Time.timeScale == 0) return;
						
			            RaycastHit hitData = new RaycastHit();
			            // Clearing each frame keeps textures collected last frame from being
			            // painted again.
			            System.Array.Clear(textures, 0, textures.Length);
			            for (i = 0; i < hits.Length; i++)
			            {
			                hitData = hits[i];
			
			                // One hit tagged CollisionBox anywhere along the ray cancels painting
			                // for the whole frame; a lifted finger still ends the stroke.
			                if (hitData.transform.gameObject.tag == "CollisionBox") //피니시 카메라 이상한 색칠 방지
			                {
			                    if (Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended)
			                        break;
			                    return;
			                }
			
			                tempRenderer = hitData.collider.renderer;
			                tempMeshCollider = hitData.collider as MeshCollider;
			
			                // Collection stops at the first hit without a renderer, texture or
			                // mesh collider, so textures behind it are left out.
			                if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null
			                    || tempMeshCollider == null)
			                {
			                    break;
			                }
			
			                // Textures past the length of the textures array are ignored.
			                if (i < textures.Length)
			                {
			                    textures[i] = tempRenderer.material.mainTexture as Texture2D;
			
			                    // Only ARGB32 and RGB24 can be painted; a texture in another
			                    // format stays in the array, ends collection, and is skipped later
			                    // by Brush's own format check.
			                    if (textures[i].format != TextureFormat.ARGB32 && textures[i].format != TextureFormat.RGB24)
			                    {
			                        break;
			                    }
			
			                    // Pixel coordinates come only from the nearest hit, and every
			                    // collected texture is painted at those same coordinates.
			                    if (i == 0)
			                    {                        
			                        textures[0] = tempRenderer.material.mainTexture as Texture2D;
			                        pixelUV = hitData.textureCoord;
			                        pixelUV.x *= textures[0].width;
			                        pixelUV.y *= textures[0].height;
			                    }
			                }
			            }

		            // A touch that begins records the start pixel and moves to the next colour, so
		            // each stroke can use a different colour.
		            if (Input.touches[0].phase == TouchPhase.Began)
		            {
		              dragStart.x = Mathf.Round(pixelUV.x);
		              dragStart.y = Mathf.Round(pixelUV.y);

		              SelectIndexColor();

		                if (sound_Touch != null)
		                    sound_Touch.Stop();
		            }
		
		            if (Input.touches[0].phase == TouchPhase.Moved)
		            {
						// A stroke whose start left dragStart at zero, such as one that began with
						// no hit, ignores its moves.
						if( dragStart == Vector2.zero ) return ;
		                dragEnd.x = Mathf.Round(pixelUV.x);
		                dragEnd.y = Mathf.Round(pixelUV.y);
		
		                foreach (Texture2D t in textures)
		                {
		                    if (t != null)
		                        Brush(dragEnd, preDrag, t);
		                }
		
		                if (sound_Touch != null)
		                {
		                    // Sound and the touch effect start only when the sound is not already
		                    // playing and the pointer has left the start pixel; the effect appears
		                    // at the nearest hit point.
		                    if (!sound_Touch.isPlaying && dragStart != dragEnd)
		                    {
		                        sound_Touch.Play();
		
		                        if (effect_Touch != null)
		                            Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);

		                    }
		                }
		            }
		
		            if (Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended)
		            {
		                dragStart = Vector2.zero;
		                dragEnd = Vector2.zero;
		
		                if (RefleshMode)
		                    SetClearTexture();
		
		                if (sound_Touch != null)
		                    sound_Touch.Stop();
		            }
		
		            // dragEnd becomes the start of next frame's segment; after a release it is
		            // zero, so the next stroke begins with a dot.
		            preDrag = dragEnd;
		         }
				}
			}
			else 	//Pc
			{
		        // The mouse path follows the touch path step by step, with button 0 in place of
		        // the touch phases.
		        mouse = Input.mousePosition;
		
		        RaycastHit[] hits = null;
		        hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);
		        System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
		
		        if (hits.Length == 0)
		        {
		            dragStart = Vector2.zero;
		            dragEnd = Vector2.zero;
		            preDrag = dragEnd;
		        }
		        else
		        {
	
						if(Time.timeScale == 0) return;
												
		            RaycastHit hitData = new RaycastHit();
		            System.Array.Clear(textures, 0, textures.Length);
		            for (i = 0; i < hits.Length; i++)
		            {
		                hitData = hits[i];
		
		                if (hitData.transform.gameObject.tag == "CollisionBox") //피니시 카메라 이상한 색칠 방지
		                {
		                    // As in the touch path, a CollisionBox hit on the release frame only
		                    // stops collection, so the release block below still resets the
		                    // stroke.
		                    if (Input.GetKeyUp("mouse 0"))
		                        break;
		                    return;
		                }
		
		                tempRenderer = hitData.collider.renderer;
		                tempMeshCollider = hitData.collider as MeshCollider;
		
		                if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null
		                    || tempMeshCollider == null)
		                {
		                    break;
		                }
		
		                if (i < textures.Length)
		                {
		                    textures[i] = tempRenderer.material.mainTexture as Texture2D;
		
		                    if (textures[i].format != TextureFormat.ARGB32 && textures[i].format != TextureFormat.RGB24)
		                    {
		                        break;
		                    }
		
		                    if (i == 0)
		                    {                        
		                        textures[0] = tempRenderer.material.mainTexture as Texture2D;
		                        pixelUV = hitData.textureCoord;
		                        pixelUV.x *= textures[0].width;
		                        pixelUV.y *= textures[0].height;
		                    }
		                }
		            }

			        // Pressing t fills the painted copy with resetColor and takes the place of
			        // starting a stroke on that frame.
			        if (Input.GetKeyDown("t")) //치트키, 사진현상
			        {
			            SetClearPicture();
			        }
		            else if (Input.GetKeyDown("mouse 0"))
		            {
		                dragStart.x = Mathf.Round(pixelUV.x);
		                dragStart.y = Mathf.Round(pixelUV.y);

		              SelectIndexColor();

		                if (sound_Touch != null)
		                    sound_Touch.Stop();
		            }
		            else if (Input.GetKey("mouse 0"))
		            {
		                // While the button is held on a stroke that never started, the sound is
		                // stopped and nothing is painted.
		                if (dragStart == Vector2.zero)
		                {
		                    if (sound_Touch != null)
		                        sound_Touch.Stop();

		                    return;
		                }
		
		                dragEnd.x = Mathf.Round(pixelUV.x);
		                dragEnd.y = Mathf.Round(pixelUV.y);
		
		                foreach (Texture2D t in textures)
		                {
		                    if (t != null)
		                        Brush(dragEnd, preDrag, t);
		                }
		
		                if (sound_Touch != null)
		                {
		                    if (!sound_Touch.isPlaying && dragStart != dragEnd)
		                    {
		                        sound_Touch.Play();
		
		                        if (effect_Touch != null)
		                            Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);

		                    }
		                }
		            }

		            // The release resets the stroke only when one had started, so clicks that
		            // began with no hit do not refresh the clear texture.
		            if (Input.GetKeyUp("mouse 0") && dragStart != Vector2.zero)
		            {
		                dragStart = Vector2.zero;
		                dragEnd = Vector2.zero;
		
		                if (RefleshMode)
		                    SetClearTexture();

		                if (sound_Touch != null)
		                    sound_Touch.Stop();
		            }
		
		            preDrag = dragEnd;
		        }				
			}
		}
	}

    /// <summary>
    /// In cycle mode the index wraps after the last colour; with three colours it goes 0→1→2→0.
    /// Because it starts at 0 and moves before the first stroke, the first stroke uses
    /// drawColors[1] when there are at least two colours. With one colour it stays 0.
    /// </summary>
    public virtual void SelectIndexColor()
    {
        if (bRandomColorSelectMode)
            indexColor = Random.Range(0, drawColors.Length);
        else
        {
            if (indexColor >= drawColors.Length - 1)
                indexColor = 0;
            else
                indexColor++;
        }
    }

    /// <summary>
    /// Clearing all three points makes the next Brush call start with a dot rather than a line from
    /// an old position.
    /// </summary>
    public virtual void DragReset()
    {
        dragStart = Vector2.zero;
        dragEnd = Vector2.zero;
        preDrag = Vector2.zero;
    }

    /// <summary>
    /// Stores the pointer position only; here only Android reads touches, while every other
    /// platform uses the mouse position.
    /// </summary>
    public virtual void DragStart()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
                mouse = Input.touches[0].position;
        }
        else
            mouse = Input.mousePosition;
    }

    /// <summary>
    /// Draws from p2 to p1 with the brush width and hardness in the current colour, then Apply
    /// uploads the pixels; a zero p2 means there is no previous point, so it draws a dot.
    /// </summary>
    public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24)
            return;
        Drawing.NumSamples = AntiAlias;
		if(p2 ==Vector2.zero) p2 = p1;
        Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
        tex.Apply();
    }

    /// <summary>
    /// Stamps a single dot at p1 with the brush settings and current colour on the given texture.
    /// </summary>
    public virtual void BrushStart(Vector2 p1, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24)
            return;

        Drawing.NumSamples = AntiAlias;
        Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
        tex.Apply();
    }

    /// <summary>
    /// Paints white straight into baseTex, not the instantiated copy shown on the planes.
    /// </summary>
    public virtual void Eraser(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;
        if (p2 == Vector2.zero) p2 = p1;
        Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
        baseTex.Apply();
    }

	/// <summary>
	/// Does nothing when clearTex is unset; a missing obj_ClearPlane is skipped here.
	/// </summary>
	public virtual void SetClearTexture()
	{
		Debug.Log("SetClearTexture");
		if (clearTex != null)
		{
			// Each call makes a new copy of clearTex, which discards any changes on the old copy;
			// the previous copy is destroyed.
			if (clone_ClearTexture != null)
				Destroy(clone_ClearTexture);
			clone_ClearTexture 		= Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity)as Texture2D;
			
			if (obj_ClearPlane != null)
				obj_ClearPlane.renderer.material.mainTexture 	= clone_ClearTexture;
			
			for (int i = 0; i < obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
	}

    /// <summary>
    /// Fills the whole painted copy with resetColor. NumSamples stays at 32 afterwards until the
    /// next Brush call sets it back to AntiAlias.
    /// </summary>
    public virtual void SetClearPicture()
    {
        Drawing.NumSamples = Samples.Samples32;
        Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
        clone_PaintTexture.Apply();

        // tex is set only by tutorial mode, so outside it only the painted copy is filled.
        if (tex != null)
        {
            Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
            tex.Apply();
        }
    }

    public virtual void Main()
    {

    }
}
