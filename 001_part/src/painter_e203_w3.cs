/*
 * Lets the player paint strokes onto a cloned texture by dragging over a plane. ResetData clones
 * baseTex and assigns the copy to the paint plane and every linked plane, so all of them show the
 * same strokes while the asset stays untouched. Update, gated by bStart, raycasts from this
 * object's camera on press, hold and release. The press records the start pixel; each held frame
 * turns the hit UV into pixels and DrawBrush draws a segment from the previous frame's pixel;
 * release resets the drag. A zero Vector2 means no drag position, and strokes go only to ARGB32 or
 * RGBA32 textures.
 */
using UnityEngine;
 
[System.Serializable]
public class painter_e203_w3 : MonoBehaviour
{
	public GameObject GameController;
	public Texture2D baseTex;
	public Texture2D clearTex;
	public GameObject obj_PaintPlane;
	public GameObject obj_LinkPaintPlane;
	public GameObject[] obj_LinkPaintPlanes;
	public GameObject obj_ClearPlane;
	public GameObject[] obj_ClearPlanes;
	public AudioSource sound_Touch;
	public Transform effect_Touch;
 
	Texture2D clone_PaintTexture;
	Texture2D clone_ClearTexture;
 
	/// <summary>
	/// Drag points are in texture pixels, and Vector2.zero is the "no position" marker that
	/// DragReset writes back.
	/// </summary>
	Vector2 dragStart;
	Vector2 dragEnd;
	
	public Samples AntiAlias = Samples.Samples4;
	
	public ToolPaint_e203_w3 tool = ToolPaint_e203_w3.Brush;
	
	public Color[] drawColors;
	public Color resetColor = Color.white;
	public LineTool_e203_w3 lineTool;
	public BrushTool_e203_w3 brush;
	public EraserTool_e203_w3 eraser;
	
	public bool RefleshMode = true;
	public bool TutorialMode = false;
	public Transform DrawFinger;
 
	Vector2 preDrag;
	Vector2 mouse;
	public Renderer tempRenderer;
	public MeshCollider tempMeshCollider;
	public Texture2D tex;
	public Texture2D[] textures;
	Vector2 pixelUV; 
	Texture2D tempTex;
	int indexColor = 0;
	int i=0;
		
	RaycastHit[] hits;
	RaycastHit hit;
	
	public bool bStart = false;
	bool bDrawStart = false;
    
	//////////////////////////////////////////////////////////////////////////////
	public void Start ()
	{
		GameController = GameObject.Find("GameController");
		// Each call makes a new clone, so strokes on the previous copy no longer show on the
		// planes.
		ResetData(); 
		
		bDrawStart = false;
		// Advances indexColor once, so with three colors painting starts with drawColors[1].
		SelectIndexColor();
	}
	 
	public void ResetData ()
	{
		clone_PaintTexture = Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity) as Texture2D;

		if(obj_PaintPlane != null)
			obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture; 

		if(obj_LinkPaintPlane != null)
			obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		int index = 0;
		if(obj_LinkPaintPlanes.Length !=0)
		{
			index= 0;
			while(index < obj_LinkPaintPlanes.Length)
			{ 
				obj_LinkPaintPlanes[index].renderer.material.mainTexture = clone_PaintTexture; 

				index ++;
			} 
		}
	
		if(clearTex != null)
		{
			clone_ClearTexture = Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity) as Texture2D;
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			index = 0;
			while(index < obj_ClearPlanes.Length)
			{ 
				obj_ClearPlanes[index].renderer.material.mainTexture = clone_ClearTexture; 

				index ++;
			} 
		}
	}

	public void Update()
	{  
		if(!bStart) return;
		 
		if (Input.GetMouseButtonDown (0)) 
		{  
			// 터치한 위치를 받아온다.(스크린좌표)
			mouse = Input.mousePosition; 
            // RaycastAll returns every collider within 100 units along the ray, and reaching a
            // CollisionBox hit in the loop ends this frame's handling.
            hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);
            if (hits.Length == 0) 
			{  
				DragReset();
				return;
			}  
			
			if(Time.timeScale == 0) return;

			// 충돌시 
			for (i = 0; i < hits.Length; i++) 
			{
				// hitted  
				hit = hits[i];
				if(hit.transform.gameObject.tag == "CollisionBox") return;

				// 터치 대상이 바탕이라면 
				if(hit.transform.gameObject == obj_PaintPlane)
				{  
					tempRenderer = hit.collider.renderer;
					tempMeshCollider = hit.collider as MeshCollider;
					
					// hit.textureCoord is only meaningful for a MeshCollider, hence the collider
					// check alongside the material checks.
					if (tempRenderer == null ||	tempRenderer.sharedMaterial == null || 
						tempRenderer.sharedMaterial.mainTexture == null	||	tempMeshCollider == null)
					{
						break;
					}
					
					if(i < textures.Length)
					{ 
						textures[i] = tempRenderer.material.mainTexture as Texture2D;
							
						if (textures[i].format != TextureFormat.ARGB32 &&
							textures[i].format != TextureFormat.RGBA32) 
						{
							break;
						}
						if(i == 0)
						{
							textures[0] = tempRenderer.material.mainTexture as Texture2D;
							// UV times texture size gives pixels: UV (0.25, 0.5) on a 512x256
							// texture becomes (128, 128).
							pixelUV = hit.textureCoord;
							pixelUV.x *= textures[0].width;
							pixelUV.y *= textures[0].height;
							
							dragStart.x = Mathf.Round(pixelUV.x);
							dragStart.y = Mathf.Round(pixelUV.y); 
						
							if(sound_Touch != null) sound_Touch.Stop(); 
						} 
					}
				} 
			} 
		}
		
		if (Input.GetMouseButton (0)) 
		{  
 			// 터치한 위치를 받아온다.(스크린좌표)
			mouse = Input.mousePosition; 
			// 현재 터치된 좌표를 이용해서 터치했는지 판단해서 hits에 저장한다.
			hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);
			 
			// Leaving every collider clears the drag points, so the next segment starts fresh
			// instead of joining the old position.
			if (hits.Length == 0) 
			{
				dragStart = Vector2.zero;
				dragEnd = Vector2.zero;
				preDrag = dragEnd;
 				return;
			} 
			
			if(Time.timeScale == 0) return;
			
			// 충돌시 
			for (i = 0; i < hits.Length; i++) 
			{
				// hitted  
				hit = hits[i];
				if(hit.transform.gameObject.tag == "CollisionBox") return; 
			
				// 터치 대상이 바탕이라면 
				if(hit.transform.gameObject == obj_PaintPlane)
				{             
					tempRenderer = obj_PaintPlane.collider.renderer;
					tempMeshCollider = obj_PaintPlane.collider as MeshCollider;
					
					if (tempRenderer == null ||	tempRenderer.sharedMaterial == null ||
						tempRenderer.sharedMaterial.mainTexture == null	||	tempMeshCollider == null)
					{
						break; 
					}
					
					if(textures.Length > 0)
					{
						// Re-read each frame from the paint plane's material, which after
						// ResetData holds the clone.
						textures[0] = tempRenderer.material.mainTexture as Texture2D; 
							
						if (textures[0].format != TextureFormat.ARGB32 &&
							textures[0].format != TextureFormat.RGBA32)
						{
							break; 
						}
						{
							 
							pixelUV = hit.textureCoord;
							pixelUV.x *= textures[0].width;
							pixelUV.y *= textures[0].height;
							 
							// A failed draw ends this frame's Update before preDrag is updated.
							if(!DrawBrush(hit.point)) return;
						}
					}
				}  
			}
		}
		
		// 입력이 끝났을 때
		if (Input.GetMouseButtonUp (0))
		{ 
			EndBrush(); 
		}
		
		// Saved last so that the next frame's segment begins where this one ended.
		preDrag = dragEnd;
	}

	public bool DrawBrush(Vector3 hitPoint)
	{ 
		dragEnd.x = Mathf.Round(pixelUV.x);
		dragEnd.y = Mathf.Round(pixelUV.y);
		
		// A rounded pixel of exactly (0,0) cannot be told apart from the no-position marker, so it
		// is skipped.
		if(dragEnd == Vector2.zero)
		{
			Debug.Log("dragEnd is Zero...");
			return false;
		} 
		
		// Every entry in textures gets the segment; a null entry stops the loop and reports
		// failure.
		foreach(Texture2D tex in textures)
		{  
			if(tex != null) Brush(dragEnd, preDrag, tex);  
			else return false;
		} 
					
		// The sound starts only when it is not already playing and the pointer has left the start
		// pixel. Each start also spawns the touch effect at the world hit point.
		if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd)
		{ 
			sound_Touch.Play();
 			
			if(effect_Touch != null) Instantiate(effect_Touch, hitPoint, effect_Touch.rotation);
		}  
		return true;
	}
	
	public void EndBrush()
	{
		// There is nothing to end when the drag is already reset.
		if(dragStart == Vector2.zero && dragEnd == Vector2.zero && preDrag == Vector2.zero) return;

		Debug.Log ("End Brush...");
		
		DragReset();
		
		if(sound_Touch != null) sound_Touch.Stop();
	}
	 
	/// <summary>
	/// Handles a press the same way Update does, but it stops after the first paint-plane hit and
	/// returns whether the start pixel was captured. It leaves dragStart unchanged.
	/// </summary>
	public bool CheckInput()
	{
		bool bCheckInput = false;
			  
		// 터치한 위치를 받아온다.(스크린좌표)
		mouse = Input.mousePosition; 
		// 현재 터치된 좌표를 이용해서 터치했는지 판단해서 hits에 저장한다.
		hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);
    	if (hits.Length == 0) 
		{  
			DragReset();
			return bCheckInput;
		}  
			
		if(Time.timeScale == 0) return false;

		// 충돌시 
		for (i = 0; i < hits.Length; i++) 
		{
			// hitted  
			hit = hits[i];
			if(hit.transform.gameObject.tag == "CollisionBox") return false;
		
			// 터치 대상이 바탕이라면 
			if(hit.transform.gameObject == obj_PaintPlane)
			{  
				Debug.Log("GetMouseButtonDown :: HIT2 gameObject = "+hit.transform.gameObject);
				
				tempRenderer = hit.collider.renderer;
				tempMeshCollider = hit.collider as MeshCollider;
				
				if (tempRenderer == null ||	tempRenderer.sharedMaterial == null || 
					tempRenderer.sharedMaterial.mainTexture == null	||	tempMeshCollider == null)
				{
					Debug.Log("CheckInput :: Null...1");
					break;
				}
					
				if(i < textures.Length)
				{ 
					textures[i] = tempRenderer.material.mainTexture as Texture2D;
					
					if (textures[i].format != TextureFormat.ARGB32 &&
						textures[i].format != TextureFormat.RGBA32) 
					{
						Debug.Log("CheckInput :: textures different Format~");
						break;
					}
					if(i == 0)
					{
						textures[0] = tempRenderer.material.mainTexture as Texture2D;
						pixelUV = hit.textureCoord;
						pixelUV.x *= textures[0].width;
						pixelUV.y *= textures[0].height;
						//바탕 Texture Pixel UV 의 터치된 좌표를 저장해준다.
 
 						bCheckInput = true;
						
						if(sound_Touch != null) sound_Touch.Stop(); 
					}
				} 
				
				break;
			} 
		} 
		
		return bCheckInput;
	}
 
	    /// ////////////////////////////////////////////////////////////////////////
	public void SelectIndexColor()
	{ 
		 // Cycles through drawColors: with three colors, 0 becomes 1, 1 becomes 2, and 2 wraps to
		 // 0.
		 if(indexColor >= drawColors.Length-1) indexColor = 0;
		 else indexColor++; 
	}
	
	public void DragReset()
	{ 
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = Vector2.zero;
		
		IsActiveDraw(false);
	}
	
	public void IsActiveDraw(bool bDraw)
	{
		bDrawStart = bDraw; 
 		// The paint plane's parent is told to switch its collider on while a stroke is active and
 		// off after a reset.
 		obj_PaintPlane.transform.parent.SendMessage("ActiveCollider", bDrawStart, SendMessageOptions.DontRequireReceiver);
		
	}
	
	public void DragStart()
	{   
		// On Android the first touch is read instead of the mouse position; with no touches, mouse
		// keeps its last value.
		if(Application.platform == RuntimePlatform.Android)
		{ 
			//현재 몇번째 터치인지 확인
			if(Input.touchCount > 0)
				mouse = Input.touches[0].position;
		}
		else mouse = Input.mousePosition;
	}
	
	public void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
	{
		if (tex.format != TextureFormat.ARGB32 &&
			tex.format != TextureFormat.RGBA32) return;
		
		// Drawing's sample count is shared static state, so each call sets it before painting.
		Drawing.NumSamples = AntiAlias;
		
		//처음 시작 했을때는 p2값을 빼준다.
		if (p2 == (Vector2)Vector3.zero) p2 = p1;

		// Each segment sends ResetWaitTime to GameController.
		GameController.SendMessage("ResetWaitTime", SendMessageOptions.DontRequireReceiver);
		
		// Only the first segment of a stroke sends the collider switch, because DragReset clears
		// bDrawStart again.
		if(!bDrawStart) IsActiveDraw(true);
 		Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		// Apply uploads the changed pixels so the planes display the stroke.
		tex.Apply();
	}
	public void BrushStart(Vector2 p1, Texture2D tex)
	{
		if (tex.format != TextureFormat.ARGB32 &&
			tex.format != TextureFormat.RGBA32) return;
		
		Drawing.NumSamples = AntiAlias;

		// Paints a single dot at p1 rather than a segment.
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply();
	}
	
	public void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;
		
		//처음 시작 했을때는 p2값을 빼준다.
		if (p2 == (Vector2)Vector3.zero) p2 = p1;
		// Erasing writes white into the per-reset copy that the planes show.
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, clone_PaintTexture);
		clone_PaintTexture.Apply();
	}
	 
	public void SetClearTexture()
	{ 
		Debug.Log("SetClearTexture");
 		if(clearTex != null)
		{
			// A fresh copy of clearTex replaces the clear planes' texture, discarding whatever was
			// drawn on the previous copy.
			clone_ClearTexture = Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity) as Texture2D;
			if(obj_ClearPlane != null) obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for(int index = 0; index < obj_ClearPlanes.Length; index++)
			{ 
				obj_ClearPlanes[index].renderer.material.mainTexture = clone_ClearTexture; 
			} 
		}
	}
	
	public void SetClearPicture()
	{
		Drawing.NumSamples = Samples.Samples32;
		// This fills baseTex itself rather than the clone, so a later ResetData clones the filled
		// texture.
		Drawing.PaintAllTexture(resetColor, eraser.hardness , baseTex);
		baseTex.Apply();
		
		if(tex != null)
		{
			Drawing.PaintAllTexture(resetColor, eraser.hardness , tex);
			tex.Apply();
		}
	}
	
	
	///////// Inspector /////////////////////////////////////
	void StartDrawing()
	{
		Debug.Log("StartDrawing");
        // Opens the gate checked at the top of Update; EndDrawing closes it.
        bStart = true;
	}
	
	public void EndDrawing()
	{
		Debug.Log("EndDrawing");
		bStart = false; 
	}
	/////////////
	
 	public void Main(){}
}
