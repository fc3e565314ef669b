/*
 * Paints strokes into the textures of mesh-collider objects under the touch, mouse or tutorial
 * finger, using the Drawing helper. ResetData gives every paint plane one shared copy of baseTex,
 * and the clear planes one shared copy of clearTex, so drawing never touches the source assets.
 * Update does nothing until bStart is set by PaintStart. Each frame it ray-casts and sorts the
 * hits nearest first, then gathers the textures of the consecutive textured hits and turns the
 * nearest hit's UV into pixel coordinates. While dragging, it draws a line from preDrag to dragEnd
 * into each gathered texture. At stroke start it sends TimerStop to timerChecker, and on release
 * it sends TimerStart; bTimerStopped records that a TimerStart is owed.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Ep105C3_Painter : MonoBehaviour
{
	public Texture2D baseTex;
	public Texture2D clearTex;
	public GameObject obj_PaintPlane;
	public GameObject obj_LinkPaintPlane;
	public GameObject[]  obj_LinkPaintPlanes;
	public GameObject obj_ClearPlane;
	public GameObject[]  obj_ClearPlanes;
	public AudioSource sound_Touch;
	public Transform effect_Touch;
	
	private Texture2D clone_PaintTexture;
	private Texture2D clone_ClearTexture;

	private Vector2 dragStart;
    private Vector2 dragEnd;
   
    /// <summary>
    /// Copied into Drawing.NumSamples before each paint call, because SetClearPicture changes that
    /// shared setting.
    /// </summary>
    public Samples AntiAlias = Samples.Samples4;
    
    public ToolPaint_105C3 tool = ToolPaint_105C3.Brush;
    
    public Color[] drawColors;
    public Color resetColor = Color.white;
    
    // tools
    public LineTool_e203_w2 lineTool;
    public BrushTool_e203_w2 brush;
    public EraserTool_e203_w2 eraser;
    /// <summary>
    /// When true, each completed stroke replaces the clear planes' texture with a fresh copy
    /// through SetClearTexture.
    /// </summary>
    public bool RefleshMode = true;
    public bool TutorialMode= false;
    public Transform DrawFinger;
    
    // navigation
    private Vector2 preDrag;

    private Vector2 mouse;
    public RaycastHit hit;
    
    public Renderer tempRenderer;
    public MeshCollider tempMeshCollider;
	public Texture2D tex;
	/// <summary>
	/// Per-frame buffer of the textures under the pointer, in hit order, cleared at the start of
	/// each ray pass. Its length caps how many stacked layers one stroke paints.
	/// </summary>
	public Texture2D[] textures;
	
    private Vector2 pixelUV;
    
    private Texture2D tempTex;

    /// <summary>
    /// Advanced by SelectIndexColor at every stroke start, so each new stroke takes the next color
    /// in drawColors.
    /// </summary>
    int indexColor;
    public bool bStart;
    public GameObject timerChecker;
    /// <summary>
    /// True from a TimerStop until its matching TimerStart, so ReleaseStroke restarts the timer
    /// only when it was stopped.
    /// </summary>
    private bool bTimerStopped;

    public virtual void Start()
    {
		ResetData();
    }

	public virtual void ResetData()
	{
		// All linked planes get this same clone, so a stroke painted on one shows on all of them.
		clone_PaintTexture = (Texture2D)Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);

		if (obj_PaintPlane != null)
			obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
	
		if (obj_LinkPaintPlane != null)
			obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
	
		int i;
	
		// An empty array skips the loop, but the array itself has to be assigned.
		if (obj_LinkPaintPlanes.Length != 0) {
			for (i=0; i<obj_LinkPaintPlanes.Length; i++)
				obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
		}
	
		//clear ObjectPlane
		if (clearTex != null) {
			clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
		
			for (i=0; i<obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
	}
	

    public virtual void Update()
    {
		if (!bStart)
			return;
			
		int i;
			
		if (TutorialMode) {
			// Tutorial mode projects DrawFinger to screen space and paints every frame without any
			// press check. preDrag joins consecutive frames into one line.
			mouse = GetComponent<Camera>().WorldToScreenPoint(DrawFinger.position);
	
			if (!Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(mouse), out hit)) {
	            return;
	        }

			// A timeScale of zero means paused, so no paint is applied.
			if (Time.timeScale == 0)
            	return;
			
			tempRenderer = hit.collider.renderer;
			tempMeshCollider = hit.collider as MeshCollider;

			// Render texture?
			if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
				return;

			tex = (Texture2D)tempRenderer.material.mainTexture;
			pixelUV = hit.textureCoord;
			// textureCoord is a UV in 0..1, and hit.textureCoord is only meaningful for a
			// MeshCollider, hence the check above. For example, UV (0.25, 0.5) on a 512x256
			// texture gives pixel (128, 128).
			pixelUV.x *= tex.width;
			pixelUV.y *= tex.height;
               
			dragEnd.x = Mathf.Round(pixelUV.x);
			dragEnd.y = Mathf.Round(pixelUV.y);
	
			// Brush type
			Brush(dragEnd, preDrag, tex);
			preDrag = dragEnd;
		}
		else {
			i = 0;
			// On mobile, only the first touch is read.
			if (Application.platform == RuntimePlatform.Android  || Application.platform == RuntimePlatform.IPhonePlayer) {
		        if (Input.touchCount > 0) {
		            mouse = Input.touches[0].position;
					RaycastHit[] hits = null;
					// RaycastAll returns hits within 100 units in no set order, so sorting by
					// distance puts the nearest surface at index 0.
					hits = Physics.RaycastAll(GetComponent<Camera>().ScreenPointToRay(mouse), 100.0f);
					System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));
		
					// With nothing under the finger, the drag points are zeroed so the next
					// contact cannot join a line to an old point.
					if (hits.Length == 0) {
			            dragStart = Vector2.zero;
			            dragEnd = Vector2.zero;
			            preDrag = dragEnd;
			            if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
			                ReleaseStroke();
			        }
					else {
						if (Time.timeScale == 0)
			            	return;
					
						RaycastHit hit = new RaycastHit();
			            // Hits are walked nearest first; the texture at index 0 gives the brush
			            // position.
			            System.Array.Clear(textures, 0, textures.Length);
			            for(i=0; i<hits.Length; i++) {
                			hit = hits[i];

							// 試好用障礙物
							if (hit.transform.gameObject.tag == "CollisionBox") {
								// A CollisionBox-tagged hit ends the frame before any painting,
								// but a release over it still closes the stroke.
								if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
									ReleaseStroke();
                				return;
							}
							
			                tempRenderer = hit.collider.renderer;
			                tempMeshCollider = hit.collider as MeshCollider;

			                // Render texture?
			                if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) {
			                    // Stops at the first hit that has no texture or mesh collider;
			                    // the hits behind it are not painted this frame.
			                    break;
			                }

			                // Hits beyond the buffer's length are walked but not stored.
			                if (i < textures.Length) {
								textures[i] = (Texture2D)tempRenderer.material.mainTexture;
				
								// Only ARGB32 and RGB24 textures can be painted, so any other
								// format stops the gathering at that layer.
								if (textures[i].format != TextureFormat.ARGB32 && textures[i].format != TextureFormat.RGB24) {
									break;
								}

                // Only the nearest hit sets pixelUV, and every deeper layer is painted at those
                // same pixel coordinates.
                if (i == 0) {
				                    textures[0] = (Texture2D)tempRenderer.material.mainTexture;
			
				                    pixelUV = hit.textureCoord;
				                    pixelUV.x *= textures[0].width;
				                    pixelUV.y *= textures[0].height;
                        	}
							}
						}
						
			        	// Began only records the start point and switches color; painting begins
			        	// on the first Moved phase.
			        	if (Input.touches[0].phase == TouchPhase.Began)
			            {
				            dragStart.x = Mathf.Round(pixelUV.x);
				            dragStart.y = Mathf.Round(pixelUV.y);
							
							SelectIndexColor();
							if (sound_Touch != null)
					            sound_Touch.Stop();
						// SendMessage needs timerChecker assigned; DontRequireReceiver only
						// suppresses the error when no TimerStop method exists.
						timerChecker.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
						bTimerStopped = true;
			            }
			            else if (Input.touches[0].phase == TouchPhase.Moved)
			            {
			                // A zero dragStart means no stroke was started on a paintable surface,
			                // so moves are ignored. A stroke that begins exactly at pixel (0,0)
			                // looks the same and is ignored too.
			                if(dragStart == (Vector2)Vector3.zero) {
								return;
							}
							
				            dragEnd.x = Mathf.Round(pixelUV.x);
				            dragEnd.y = Mathf.Round(pixelUV.y);
				
							// Brush type
							int ii=0;
							// Slots left null are layers not reached this frame.
							Texture2D[] paintTextures = textures;
							int jj = paintTextures.Length;
							for ( ; ii < jj; ii++) {
								if (paintTextures[ii] != null) {
									Brush(dragEnd, preDrag, paintTextures[ii]);
								}
							}

							// The sound starts only once the finger has moved away from its start
							// point, and the touch effect spawns at the nearest hit point at that
							// moment.
							if (sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd) {
                                sound_Touch.Play();
						
						if (effect_Touch != null)
							Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
					}
			            }
			            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
			            {
			                // preDrag is zeroed afterwards through the assignment below, because
			                // dragEnd is zero by then.
			                dragStart = Vector2.zero;
			                dragEnd = Vector2.zero;
			
			                if (RefleshMode)
			                    SetClearTexture();

							if (sound_Touch != null && sound_Touch.isPlaying)
					            sound_Touch.Stop();
						bTimerStopped = false;
						timerChecker.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
			            }
			
			            // The stored point becomes the next segment's start. A zero value makes
			            // Brush paint a single dot instead of a line.
			            preDrag = dragEnd;
					}
		        }
		    }
			else {
				// Desktop path, driven by the left mouse button with the same ray and texture
				// gathering.
				mouse = Input.mousePosition;
				RaycastHit[] hits = null;
				hits = Physics.RaycastAll(GetComponent<Camera>().ScreenPointToRay(mouse), 100.0f);
				System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

				if (hits.Length == 0) {
			        dragStart = Vector2.zero;
			        dragEnd = Vector2.zero;
			        preDrag = dragEnd;
			        if (Input.GetKeyUp("mouse 0"))
			            ReleaseStroke();
				}
				else {
					if (Time.timeScale == 0)
			            return;
					
					RaycastHit hit = new RaycastHit();
					System.Array.Clear(textures, 0, textures.Length);
		            for(i=0; i<hits.Length; i++) {
                		hit = hits[i];

						// 試好用障礙物
						if (hit.transform.gameObject.tag == "CollisionBox") {
							if (Input.GetKeyUp("mouse 0"))
								ReleaseStroke();
                			return;
						}
						
		                tempRenderer = hit.collider.renderer;
		                tempMeshCollider = hit.collider as MeshCollider;
		
		                // Render texture?
		                if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) {
		                    break;
		                }
		
		                if (i < textures.Length) {
							textures[i] = (Texture2D)tempRenderer.material.mainTexture;
			
							if (textures[i].format != TextureFormat.ARGB32 && textures[i].format != TextureFormat.RGB24) {
								break;
							}

              if (i == 0) {        
                    textures[0] = (Texture2D)tempRenderer.material.mainTexture;
			
                    pixelUV = hit.textureCoord;
                    pixelUV.x *= textures[0].width;
                    pixelUV.y *= textures[0].height;
              }
						}
					}

					// Test Script Code
				    if (Input.GetKeyDown("t")) {
				        // The T key fills the paint texture, and the last tutorial texture, with
				        // resetColor.
				        SetClearPicture();
				    }

				    // The press frame is handled by the first branch only; because of else-if,
				    // painting starts on the following held frame.
				    if (Input.GetKeyDown("mouse 0")) {
				        dragStart.x = Mathf.Round(pixelUV.x);
				        dragStart.y = Mathf.Round(pixelUV.y);
						
						SelectIndexColor();
						if (sound_Touch != null)
	                        sound_Touch.Stop();
						timerChecker.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
						bTimerStopped = true;
				    } else if (Input.GetKey("mouse 0")) {
				        // Holding the button without a started stroke also silences any playing
				        // sound.
				        if(dragStart == (Vector2)Vector3.zero) {
				        	if (sound_Touch != null && sound_Touch.isPlaying)
	                        	sound_Touch.Stop();
							return;
						}
						
				        dragEnd.x = Mathf.Round(pixelUV.x);
				        dragEnd.y = Mathf.Round(pixelUV.y);
					
						i=0;
						Texture2D[] paintTextures = textures;
						int jj = paintTextures.Length;
						for ( ; i < jj; i++) {
							if (paintTextures[i] != null) {
								Brush(dragEnd, preDrag, paintTextures[i]);
							}
						}

						if (sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd) {
							sound_Touch.Play();
							if (effect_Touch != null)
								Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
						}

					}

			        // A release after a started stroke also refreshes the clear planes; TimerStart
			        // is sent only after an earlier TimerStop.
			        if (Input.GetKeyUp("mouse 0") && dragStart != Vector2.zero) {
			            dragStart = Vector2.zero;
			            dragEnd = Vector2.zero;
			            
			            if (RefleshMode)
			                SetClearTexture();

			            if (sound_Touch != null)
                            sound_Touch.Stop();
						bTimerStopped = false;
						timerChecker.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
			        }
			        else if (Input.GetKeyUp("mouse 0")) {
			            ReleaseStroke();
			        }

			        preDrag = dragEnd;
		        }
		    }
		}
    }

	public virtual void SelectIndexColor()
	{
		// The index wraps around; with three colors it goes 1, 2, 0, 1, so the first stroke uses
		// index 1. drawColors needs at least one entry, since Brush indexes it.
		if (indexColor >= drawColors.Length - 1)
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

	/// <summary>
	/// Ends a stroke that did not reach the normal release branch: it stops the sound, zeroes the
	/// drag points and sends TimerStart only if a TimerStop is outstanding.
	/// </summary>
	private void ReleaseStroke()
	{
		if (sound_Touch != null && sound_Touch.isPlaying)
			sound_Touch.Stop();
		DragReset();
		if (bTimerStopped) {
			bTimerStopped = false;
			timerChecker.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Only refreshes the mouse field, from the first touch on Android or from the mouse position
	/// elsewhere.
	/// </summary>
	public virtual void DragStart()
	{
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.touchCount > 0)
                mouse = Input.touches[0].position;
        }
        else {
            mouse = Input.mousePosition;
        }
	}
    
    /// <summary>
    /// A zero p2 means there is no previous point, so the segment collapses to a dot at p1. Apply
    /// uploads the whole texture after every call, once for each painted layer each frame.
    /// </summary>
    public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24)
            return;

        Drawing.NumSamples = AntiAlias;

        if(p2 == (Vector2)Vector3.zero)
            p2 = p1;

        Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply();
    }

    /// <summary>
    /// Paints a single dot with the current color and brush settings.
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
    /// Paints white directly onto baseTex, not onto the clone the planes display.
    /// </summary>
    public virtual void Eraser(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;

        if(p2 == (Vector2)Vector3.zero)
            p2 = p1;

        Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply();
    }
    
    /// <summary>
    /// The previous clone is destroyed before a fresh copy of clearTex is made, so repeated strokes
    /// do not pile up textures. The new copy is then reassigned to every clear plane.
    /// </summary>
    public virtual void SetClearTexture()
    {
		Debug.Log("SetClearTexture");
    	//clear ObjectPlane
		if (clearTex != null) {
			if (clone_ClearTexture != null)
				Destroy(clone_ClearTexture);
			clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
			
			if (obj_ClearPlane != null)
				obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			
			for (int i=0; i<obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
    }

    /// <summary>
    /// Sets 32 samples for the fill; that value stays in Drawing until the next Brush call resets
    /// it to AntiAlias. tex is only assigned in tutorial mode, so otherwise only the clone is
    /// filled.
    /// </summary>
    public virtual void SetClearPicture()
    {
		Drawing.NumSamples = Samples.Samples32;
		Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
        clone_PaintTexture.Apply();
		
		if (tex != null) {
			Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
	        tex.Apply();
		}
    }
	
	/// <summary>
	/// These two methods gate Update through bStart.
	/// </summary>
	void PaintStart() {
		bStart = true;
	}
	
	void PaintStop() {
		bStart = false;
	}
	
	public virtual void Main()
	{
	}
}
