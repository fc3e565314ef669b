/*
 * Paints pointer strokes into the textures of the planes under the pointer, using the Drawing
 * class for the pixel work. ResetData gives the paint planes a shared runtime copy of baseTex and
 * gives the clear planes a copy of clearTex. Update does nothing until PaintStart sets bStart. In
 * TutorialMode it follows DrawFinger through this object's Camera; otherwise it raycasts from the
 * mouse, collects the hit textures and, while the button is held, draws a line from the previous
 * point to the current one in the selected colour. Releasing the button ends the stroke and, with
 * RefleshMode, restores a fresh clear texture.
 */
using UnityEngine;

[System.Serializable]
public class Ep103C3_Painter : MonoBehaviour
{
    public Texture2D baseTex;
    public Texture2D clearTex;
    public GameObject obj_PaintPlane;
    public GameObject obj_LinkPaintPlane;
	public GameObject[] obj_LinkPaintPlanes;
    public GameObject obj_ClearPlane;
	public GameObject[] obj_ClearPlanes;
    public AudioSource sound_Touch;
    public Transform effect_Touch;

    private Texture2D clone_PaintTexture;
    private Texture2D clone_ClearTexture;
    /// <summary>
    /// Pixel coordinates of the stroke; Vector2.zero marks that no stroke is in progress.
    /// </summary>
    private Vector2 dragStart;
    private Vector2 dragEnd;
	
#region SelectTool
    public Samples AntiAlias = Samples.Samples4;
    public ToolPaint_103 tool = ToolPaint_103.Brush;

    /// <summary>
    /// Must hold at least one colour, because Brush indexes it with indexColor.
    /// </summary>
    public Color[] drawColors;
    public Color resetColor = Color.white;

    public LineTool_103 lineTool;
    public BrushTool_103 brush;
    public EraserTool_103 eraser;

    public bool RefleshMode = true;
    public bool TutorialMode = false;
    public Transform DrawFinger;
	
    /// <summary>
    /// End point from the previous frame; Brush draws from it to the new point, and zero means a
    /// single dot is drawn.
    /// </summary>
    private Vector2 preDrag;
    private Vector2 mouse;
    public RaycastHit hit;
    public Renderer tempRenderer;
    public MeshCollider tempMeshCollider;
    public Texture2D tex;
	/// <summary>
	/// Fixed-size buffer sized in the inspector; its length caps how many stacked planes are
	/// painted per frame.
	/// </summary>
	public Texture2D[] textures;
    private Vector2 pixelUV;
    private Texture2D tempTex;
	private int indexColor;
    public bool bStart;
	
#endregion

    public virtual void Start()
    {
		ResetData();
    }	
	
	public virtual void ResetData()
	{
        // Instantiate makes a separate texture, so strokes on the planes leave the baseTex asset
        // unchanged.
        clone_PaintTexture = (Texture2D)Object.Instantiate(baseTex, new Vector3(0,0,0), Quaternion.identity);
        if(obj_PaintPlane != null)
            obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;

        if(obj_LinkPaintPlane != null)
            obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		int i =0;
		if(obj_LinkPaintPlanes.Length != 0)
		{
			i=0;
			for(i=0; i<obj_LinkPaintPlanes.Length; i++)
				obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
		}	

		if(clearTex != null)
		{
	        clone_ClearTexture = (Texture2D)Object.Instantiate(clearTex, new Vector3(0,0,0), Quaternion.identity);    
	        // obj_ClearPlane must be assigned whenever clearTex is.
	        obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			i=0;
			for(i=0; i<obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}		
	}
	
    public virtual void Update()
    {
        if (!bStart)
            return;

        if (TutorialMode)
        {
            // Projects DrawFinger's world position to the screen of the Camera on this object, so
            // a scripted finger drives the brush instead of the mouse.
            mouse = camera.WorldToScreenPoint(DrawFinger.position);
            Ray ray = camera.ScreenPointToRay(mouse);
            if (!Physics.Raycast(ray, out hit))
                return;

            if (Time.timeScale == 0) return;

            tempRenderer = hit.collider.renderer;
            tempMeshCollider = hit.collider as MeshCollider;

            if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
                return;
            
            tex = (Texture2D)tempRenderer.material.mainTexture;
            pixelUV = hit.textureCoord;
            // UV to pixels: textureCoord (0.25, 0.5) on a 512×256 texture gives (128, 128) after
            // rounding.
            pixelUV.x *= tex.width;
            pixelUV.y *= tex.height;
            dragEnd.x = Mathf.Round(pixelUV.x);
            dragEnd.y = Mathf.Round(pixelUV.y);
            Brush(dragEnd, preDrag, tex);

            preDrag = dragEnd;
        }
        else
        {
			int i=0;
            mouse = Input.mousePosition; 

			RaycastHit[] hit = null;
            // RaycastAll returns hits in no set order, so they are sorted nearest first, within
            // 100 units.
            hit = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
            System.Array.Sort(hit, (a, b) => a.distance.CompareTo(b.distance));

            // With the pointer off every collider, the stroke is reset so the next hit starts a
            // new line instead of joining the old one.
            if(hit.Length == 0)
            {
                dragStart = Vector2.zero;
                dragEnd = Vector2.zero;
                preDrag = dragEnd;
            }
            else
            {
                if (Time.timeScale == 0) return;

				RaycastHit hitCheck = new RaycastHit();
				// Nulling every slot each frame keeps textures hit in earlier frames from being
				// painted.
				System.Array.Clear(textures, 0, textures.Length);
				bool colorSelected = false;
				bool uvSet = false;
				i = 0;
				for(i=0; i<hit.Length; i++)
				{
					hitCheck = hit[i];
	                tempRenderer = hitCheck.collider.renderer;
	                tempMeshCollider = hitCheck.collider as MeshCollider;
					
					// An unusable hit is skipped; the later hits in the list are still used.
					if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
						continue;

					// At most textures.Length hit planes are recorded; pixelUV always comes from
					// the first usable hit, so every texture receives the same pixel coordinates.
					if(i < textures.Length)
					{
						textures[i] = (Texture2D)tempRenderer.material.mainTexture;
						// A texture in another format keeps its slot but does not set pixelUV;
						// Brush later skips it.
						if(textures[i].format != TextureFormat.ARGB32 && textures[i].format != TextureFormat.RGB24)
							continue;
						
						if(!uvSet)
						{
							uvSet = true;
		                	pixelUV = hitCheck.textureCoord;
		                	pixelUV.x *= textures[i].width;
		                	pixelUV.y *= textures[i].height;
						}
					}
					

	                // This runs inside the hit loop, so one T press clears once for each usable
	                // hit in this frame.
	                if (Input.GetKeyDown("t"))
					{
	                    SetClearPicture();
					}
		


	                if (Input.GetKeyDown("mouse 0"))
	                {	
	                    dragStart.x = Mathf.Round(pixelUV.x);
	                    dragStart.y = Mathf.Round(pixelUV.y);
	                    // colorSelected advances the colour only once per press, even when several
	                    // planes are hit.
	                    if (!colorSelected)
	                    {
	                        colorSelected = true;
	                        SelectIndexColor();
	                    }
						
						if(sound_Touch != null)
	                    	sound_Touch.Stop();
	                }
	                else
	                if (Input.GetKey("mouse 0"))
	                {
	                    // A press that began off the planes starts the stroke at the first held
	                    // frame instead.
	                    if (dragStart == (Vector2)Vector3.zero)
	                    {
	                        dragStart.x = Mathf.Round(pixelUV.x);
	                        dragStart.y = Mathf.Round(pixelUV.y);
	                    }


	                    dragEnd.x = Mathf.Round(pixelUV.x);
	                    dragEnd.y = Mathf.Round(pixelUV.y);		

						

						// Every recorded texture receives the same segment, from preDrag to
						// dragEnd.
						foreach(Texture2D texture in textures)
						{
							if(texture != null)
		                		Brush(dragEnd, preDrag, texture);
						}

						if(sound_Touch != null)
						{
		                    // The sound starts only once the pointer has moved away from the
		                    // stroke start and the sound is not already playing; the effect spawns
		                    // at the nearest hit point.
		                    if (!sound_Touch.isPlaying && dragStart != dragEnd)
		                    {
		                        sound_Touch.Play();
		                        if (effect_Touch != null)
		                            Object.Instantiate(effect_Touch, hit[0].point, effect_Touch.rotation);
		                    }
						}
	                }

	                if (Input.GetKeyUp("mouse 0"))
	                {
	                    if (dragStart != Vector2.zero)
	                    {
	                        dragStart = Vector2.zero;
	                        dragEnd = Vector2.zero;
	                        if (RefleshMode)
	                            SetClearTexture();
							
							if(sound_Touch != null)	                            
	                    		sound_Touch.Stop();
	                    }
	                }		

					preDrag = dragEnd;
				}				
            }
        }
    }
    public virtual void SelectIndexColor()
    {

        // Cycles the palette: with three colours the index runs 0, 1, 2, 0. Because it starts at
        // 0, the first press paints with colour 1.
        if (indexColor >= drawColors.Length-1)
            indexColor = 0;
        else
            indexColor++;
    }
    public virtual void DragReset()
    {
        dragStart = Vector2.zero;
        dragEnd = Vector2.zero;
        preDrag = Vector2.zero;
    }
    public virtual void DragStart()
    {
        mouse = Input.mousePosition;
    }
    public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
    { 
		// Only ARGB32 and RGB24 textures are drawn; other formats are skipped.
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24)
			return;
		
        Drawing.NumSamples = AntiAlias;
        // A zero previous point turns the segment into a dot at p1.
        if (p2 == (Vector2)Vector3.zero)
            p2 = p1;
        Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
        // Apply uploads the changed pixels so the stroke becomes visible.
        tex.Apply();
    }
    public virtual void BrushStart(Vector2 p1, Texture2D tex)
    { 
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24)
			return;

        Drawing.NumSamples = AntiAlias;
        Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
        tex.Apply();
    }
    public virtual void Eraser(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;
        if (p2 == (Vector2)Vector3.zero)
            p2 = p1;
        // The eraser paints white straight into baseTex, not into its runtime copy.
        Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
        baseTex.Apply();
    }
    public virtual void SetClearTexture()
    {
        if (clearTex != null)
        {
            if (clone_ClearTexture != null)
                Object.Destroy(clone_ClearTexture);
            clone_ClearTexture = (Texture2D)Object.Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
            if (obj_ClearPlane != null)
                obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			int i=0;
			for(i=0; i<obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
        }
    }
    public virtual void SetClearPicture()
    {
        // The 32-sample setting stays in effect until the next Brush or Eraser sets AntiAlias
        // again.
        Drawing.NumSamples = Samples.Samples32;
        // Clears the painted copy and the most recent tutorial texture.
        Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
        clone_PaintTexture.Apply();

        if (tex != null)
        {
            Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
            tex.Apply();
        }
    }
    void PaintStart()
    {
        bStart = true;
    }
    /// <summary>
    /// Halts painting, stops the touch sound, restores the clear texture and ends any stroke in
    /// progress.
    /// </summary>
    void PaintStop()
    {
		bStart = false;
		if(sound_Touch != null)
			sound_Touch.Stop();
        SetClearTexture();
        dragStart = Vector2.zero;
        dragEnd = Vector2.zero;
    }
}
