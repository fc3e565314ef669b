/*
 * Paints on a texture where the mouse ray hits obj_PaintPlane. ResetData puts a fresh copy of
 * baseTex on that plane and on the link planes. While bStart is set by StartDrawing, InputDown
 * records the pressed texel as dragStart. Update turns each frame's hit into pixel coordinates,
 * and DrawBrush draws a line from the previous frame's point to the current one on every texture
 * in textures. EndBrush clears the drag points on release. A zero vector in dragStart, dragEnd or
 * preDrag means no point, and colours come from drawColors[indexColor].
 */
using UnityEngine;
using System;
 
[System.Serializable]
public class painter_231_c3 : MonoBehaviour
{
	public GameObject		GameController;
	
	public Texture2D baseTex;
	public Texture2D clearTex;

    //단일 색칠대상의 경우는 "obj_PaintPlane"을 사용.
    public GameObject       obj_PaintPlane;
	/// <summary>
	/// Candidate planes picked by index in SetTargetPlane_Game1 and SetTargetPlane_Game2.
	/// </summary>
	public GameObject[]     obj_PaintPanels;
    
    //연결 색칠대상의 경우는 "obj_LinkPaintPlane"을 사용하도록 한다.
    public GameObject       obj_LinkPaintPlane;
    public GameObject[]     obj_LinkPaintPlanes;

    //Eraser 대상
    public GameObject       obj_ClearPlane;
    public GameObject[]     obj_ClearPlanes;

    //소리, 이펙트
    public AudioSource      sound_Touch;
    public Transform        effect_Touch;

    //internal variable
    Texture2D              clone_PaintTexture;
    Texture2D              clone_ClearTexture;
    
    Vector2                 dragStart;
    Vector2                 dragEnd;

    /// <summary>
    /// Copied into Drawing.NumSamples before each stroke, dot or line erase.
    /// </summary>
    public Samples          AntiAlias                   = Samples.Samples4;
	
	//option 
	public Tool_231_c3       tool                        = Tool_231_c3.Brush;
    public bool             bRandomColorSelectMode;
    public Color[]          drawColors;
    public Color            resetColor                  = Color.white;

    public LineTool_231_c3   lineTool;
    public BrushTool_231_c3  brush;
	public EraserTool_231_c3 eraser;

    public bool             RefleshMode                 = true;
	public bool			    TutorialMode;
	public Transform	    DrawFinger;
	
	//순수 내부용 변수
    Vector2                 preDrag;
    Vector2                 mouse;

	public RaycastHit		hit;
	public Renderer			tempRenderer;
	public MeshCollider		tempMeshCollider;
	
	public Texture2D         tex;
	public Texture2D[]       textures;
    Vector2                  pixelUV;
    Texture2D                tempTex;    
    int                      indexColor;
    
    /// <summary>
    /// Starts at 0, so a first SetTargetPlane_Game1(0) call does nothing.
    /// </summary>
    int                     prevTargetIndex;
    
    public bool             bStart;
        
    public virtual void Start()
	{
		bStart 		            = false;

        SetClearTexture();

        // In sequential mode indexColor starts at 0 and moves on here, so with three colours the
        // first stroke uses drawColors[1]. With a single colour it stays at 0.
        SelectIndexColor();

		// Runs last, so the plane ends up showing the baseTex copy instead of the clearTex copy
		// set just above. That copy's name ends in (Clone), so ResetData destroys it.
		ResetData();
	}

    public virtual void ResetData()
	{
        // Painting goes to a fresh copy of baseTex, so the asset itself is not changed; every call
        // makes a new copy and destroys the plane's previous one.
        Texture oldTex              = (obj_PaintPlane != null) ? obj_PaintPlane.renderer.material.mainTexture : null;
        clone_PaintTexture          = (Texture2D) Instantiate(baseTex, new Vector3(0,0,0), Quaternion.identity);

        if(obj_PaintPlane       != null)    obj_PaintPlane.renderer.material.mainTexture        = clone_PaintTexture;
        // Instantiate adds (Clone) to a copy's name, so a texture assigned directly to the
        // material is left alone.
        if(oldTex != null && oldTex != clone_PaintTexture && oldTex.name.EndsWith("(Clone)"))    Destroy(oldTex);
        if(obj_LinkPaintPlane   != null)    obj_LinkPaintPlane.renderer.material.mainTexture    = clone_PaintTexture;
        if(obj_LinkPaintPlanes.Length >= 1)
        {
            for(var i=0; i<obj_LinkPaintPlanes.Length; i++)
                obj_LinkPaintPlanes[i].renderer.material.mainTexture    = clone_PaintTexture;
        }
	}

	public virtual void Update()
	{
        if (bStart == false)    return;

        int     i                   = 0;
        RaycastHit[] hits           = null;
        RaycastHit hit;

        //마우스버튼	
        if (Input.GetMouseButtonDown(0))    InputDown();

        //마우스 이벤트
        if (Input.GetMouseButton (0))
        {
            mouse                   = Input.mousePosition;

            //여러개의 collider가 겹치면 ray가 맞지 않기 때문에..위의 collider tag로 촤회해서 무시하도록 처리..
            hits                    = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);
            
            //인식된 collider가 없을 경우엔 시작점과 끝점을 초기화 해준다..
            if (hits.Length == 0)
            {
                // With every point cleared, DrawBrush refuses to draw until a new press sets
                // dragStart again.
                dragStart           = Vector2.zero;
                dragEnd             = Vector2.zero;
                preDrag             = dragEnd;
                return;
            }

            // No painting while the game is paused.
            if (Time.timeScale == 0) return;
            
            for(i=0; i<hits.Length; i++)
            {
                hit                 = hits[i];

                Debug.Log("Painter :: hits[" + i + "]=" + hit.transform.gameObject);
                
                //Collision Box에 맞을경우 리턴...DrawBrush는 작동안함.
                if (hit.transform.gameObject.tag == "CollisionBox")            
                    return;                

                //hit object가 paint plane이 아닐 경우 건너뜀..
                if (hit.transform.gameObject.name != obj_PaintPlane.name)
                    continue;

                // The renderer and collider come from obj_PaintPlane, not from the hit object.
                tempRenderer        = obj_PaintPlane.collider.renderer;
                tempMeshCollider    = obj_PaintPlane.collider as MeshCollider;
                
                if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
                {
                    break;
                }
                // The plane's texture always goes to slot 0 of textures, so nothing is stored when
                // textures is empty.
                if (textures.Length > 0)
                {
                    textures[0]         = tempRenderer.material.mainTexture as Texture2D;                
                    // Drawing only writes ARGB32 or RGBA32 textures; any other format stops the
                    // loop.
                    if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32)
                    {
                        break;
                    }

                    {
                        // textureCoord is only filled for mesh colliders, which is why
                        // tempMeshCollider is required. For example, UV (0.25, 0.5) on a 512x256
                        // texture gives pixel (128, 128).
                        pixelUV                 = hit.textureCoord;
                        pixelUV.x              *= textures[0].width;
                        pixelUV.y              *= textures[0].height;

                        // False means no press was recorded or the point rounded to (0,0). The
                        // frame then ends, skipping the mouse-up check and leaving preDrag as it
                        // was.
                        if (DrawBrush(hit.point) == false)    return;     
                    }
                }
            }
        }

        //마우스 버튼 업
        if (Input.GetMouseButtonUp(0))                  EndBrush();

        // The next frame's line starts at this frame's end point; after EndBrush this is zero
        // again.
        preDrag                     = dragEnd;
    }

    //마우스 누르는 순간 마우스 다운 위치를 체크한다.
    public virtual void InputDown()
    {
        int     i                   = 0;
        RaycastHit[] hits           = null;
        RaycastHit hit;

        //마우스 이벤트
        mouse                       = Input.mousePosition;

        //여러개의 collider가 겹치면 ray가 맞지 않기 때문에..위의 collider tag로 촤회해서 무시하도록 처리..
        hits                        = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);

        //인식된 collider가 없을 경우엔 시작점과 끝점을 초기화 해준다..
        if (hits.Length == 0)
        {
            dragStart               = Vector2.zero;
            dragEnd                 = Vector2.zero;
            preDrag                 = dragEnd;
            return;
        }
            
        if (Time.timeScale == 0)    return;

        for(i=0; i<hits.Length; i++)
        {
            hit                     = hits[i];

            //Collision Box에 맞을경우 리턴하여 Drag를 막는다..
            if (hits[i].transform.gameObject.tag == "CollisionBox")           
                return;

            //paint plane이 아닌 오브젝트는 건너뜀..
            if (hits[i].transform.gameObject.name != obj_PaintPlane.name)
                continue;

            tempRenderer            = obj_PaintPlane.collider.renderer;
            tempMeshCollider        = obj_PaintPlane.collider as MeshCollider;
                
            // Unlike Update, which breaks out of the loop, this returns as soon as the plane lacks
            // a renderer, texture or mesh collider.
            if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) 
                return;
            
            if (textures.Length > 0)
            {
                textures[0]             = tempRenderer.material.mainTexture as Texture2D;
                                                
                if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32) 
                    return;

                { 
                    pixelUV             = hit.textureCoord;
                    pixelUV.x          *= textures[0].width;
                    pixelUV.y          *= textures[0].height;                

                    // Rounded to a whole texel. A press that lands exactly on texel (0,0) leaves
                    // dragStart at zero, so DrawBrush treats it as no press.
                    dragStart.x         = Mathf.Round(pixelUV.x);
                    dragStart.y         = Mathf.Round(pixelUV.y);
                    Debug.Log("drag Start: " + dragStart);

                    // Stopped here so that DrawBrush can start the sound afresh for this stroke.
                    if (sound_Touch     != null)    sound_Touch.Stop();
                }
            }
        }
    }


    public virtual bool DrawBrush(Vector3 hitPoint)
    {
        if (dragStart == Vector2.zero)
        {
            if(sound_Touch          != null)    sound_Touch.Stop();
            return  false;
        }       

        // Uses the pixelUV that Update set just before this call.
        dragEnd.x                   = Mathf.Round(pixelUV.x);
        dragEnd.y                   = Mathf.Round(pixelUV.y);

        if (dragEnd == Vector2.zero)
        {
            Debug.Log("dragEnd is Zero...");
            return false;
        }

        // Every texture gets the same line; a null entry ends the method before the sound step and
        // returns false.
        foreach (var texture in textures)
        {
            if (texture == null)    return false;

            Debug.Log ("DrawBrush :: dragEnd=" + dragEnd + " preDrag=" + preDrag);
            // On the first frame of a stroke preDrag is zero, so Brush draws a single dot at
            // dragEnd.
            Brush (dragEnd, preDrag, texture);            
        }

        //sound
        if(sound_Touch      != null   &&  sound_Touch.isPlaying == false  &&  dragStart != dragEnd)
        {
            sound_Touch.Play();
            if(effect_Touch     != null)
                Instantiate(effect_Touch, hitPoint, effect_Touch.rotation);
        }

        return true;
    }

    public virtual void EndBrush()
    {
        //드래그 정보가 없으면 리턴..
        if (dragStart == Vector2.zero && dragEnd == Vector2.zero && preDrag == Vector2.zero)    
        return;    

        Debug.Log("End Brush...");
        dragStart                       = Vector2.zero;
        dragEnd                         = Vector2.zero;
        preDrag                         = Vector2.zero;

        if (sound_Touch     != null)    sound_Touch.Stop();
    }

    public virtual void SelectIndexColor()
    {
	    // Random.Range excludes its upper bound, so any valid index can come up.
	    if(bRandomColorSelectMode) 	    indexColor		                   	    = UnityEngine.Random.Range(0, drawColors.Length);
        else
        {
		    // Wraps around: with three colours the index runs 0, 1, 2, 0.
		    if(indexColor >= (drawColors.Length-1))		indexColor		        = 0;
		    else											indexColor++;       
        }
    }
    
    public virtual void DragReset()
    {
        dragStart   = Vector2.zero;
        dragEnd     = Vector2.zero;
        preDrag     = Vector2.zero;
    }

    /// <summary>
    /// On Android with no active touch, mouse keeps its earlier value.
    /// </summary>
    public virtual void DragStart()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)   mouse = Input.touches[0].position;
        }
        else mouse = Input.mousePosition;
    }

    //linear line..
    public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
    {
	    if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32)
        {
            Debug.Log ("Brush Return");
            return;
        }
	    Drawing.NumSamples		                = AntiAlias;

	    // A zero end point turns the line into a dot at p1.
	    if (p2 == (Vector2)Vector3.zero)		    p2 = p1;
	    Drawing.PaintLine (p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
	    tex.Apply ();
    }

    public virtual void BrushStart(Vector2 p1, Texture2D tex)
    {
	    if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32)            return;
	    Drawing.NumSamples		                 = AntiAlias;

	    Drawing.Paint (p1, brush.width, drawColors[indexColor], brush.hardness, tex);
	    tex.Apply ();
    }

    /// <summary>
    /// Draws white straight onto baseTex rather than onto the painting copy, so copies made later
    /// by ResetData include the erasure.
    /// </summary>
    public virtual void Eraser(Vector2 p1, Vector2 p2)
    {
        Debug.Log("Eraser 1~~~~~");
		Drawing.NumSamples		        = AntiAlias;

		if (p2 == (Vector2)Vector3.zero)	    p2 = p1;

		Drawing.PaintLine (p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply ();
    }

    public virtual void Eraser(Vector2 p1, Vector2 p2, Texture2D tex)
    {
        Debug.Log("Eraser 2~~~~~");
		Drawing.NumSamples          = AntiAlias;
		if (p2 == (Vector2)Vector3.zero)        p2 = p1;

		Drawing.PaintLine (p1, p2, eraser.width, Color.white, eraser.hardness, tex);
		tex.Apply ();
    }
    
    public virtual void SetClearTexture()
    {
        Debug.Log("SetClearTexture 1");
	    // Does nothing when clearTex is null; otherwise it also clears the drag points.
	    if (clearTex != null)
	    {
            Debug.Log("SetClearTexture 2");
            dragStart                       = Vector2.zero;
            dragEnd                         = Vector2.zero;
            preDrag                         = dragEnd;        

            clone_ClearTexture              = (Texture2D) Instantiate(clearTex, new Vector3(0,0,0), Quaternion.identity);
            obj_PaintPlane.renderer.material.mainTexture = clone_ClearTexture; 
	    }
    }

    public virtual void SetClearPicture()
    {
        Debug.Log("SetClearPicture");
        // Brush, BrushStart and Eraser set NumSamples again from AntiAlias, so this 32-sample
        // value does not carry into later strokes.
        Drawing.NumSamples          = Samples.Samples32;
        Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
        clone_PaintTexture.Apply();

        if (tex != null)
        {
            Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
            tex.Apply();
        }
    }

    public virtual void StartDrawing(bool isChangeColor)
    {
        if (isChangeColor)
        {
            indexColor          = UnityEngine.Random.Range(0, drawColors.Length);
            // Tells the controller which colour index was picked; no error is raised if nothing
            // there handles SetColor.
            GameController.SendMessage("SetColor", indexColor, SendMessageOptions.DontRequireReceiver);
        }
        bStart                  = true;
    }   

    public virtual void EndDrawing()
    {
        bStart                  = false;
    }   

    public virtual void SetTargetPlane_Game2(int targetIndex)
    {
        Debug.Log("======SetTargetPlane_Game2====== targetIndex=" + targetIndex);
        // The index must lie inside obj_PaintPanels. ResetData then gives the new plane a fresh
        // baseTex copy whether or not it changed.
        obj_PaintPlane                  = obj_PaintPanels[targetIndex];

        ResetData();
    }

	public virtual void SetTargetPlane_Game1(int targetIndex)
    {
        if (prevTargetIndex != targetIndex)
        {
	        //아래 메시지 4가지는 꼭!!!!!..아울러 사용하세요
	        ResetData();
	        obj_PaintPlane.transform.parent.SendMessage("ResetCollider", SendMessageOptions.DontRequireReceiver);
	        prevTargetIndex         	= targetIndex;

            Debug.Log("======SetTargetPlane_Game1====== targetIndex=" + targetIndex);

            obj_PaintPlane          = obj_PaintPanels[targetIndex];
            ResetData();

            // Re-reads the pointer so that a press already held down starts a stroke on the new
            // plane.
            InputDown();
	     }
    }

    public virtual void Main()
    {
    }
}
