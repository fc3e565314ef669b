/*
 * Lets the player paint strokes onto a textured plane by touch, by mouse or by a moving tutorial
 * finger, drawing through the Drawing helper into runtime texture copies. ResetData clones baseTex
 * and clearTex and gives the paint clone to every linked plane, so one stroke shows on all of
 * them. Update does nothing until StartPaint sets bStart. Each frame it then raycasts, turns the
 * hit's UV into pixel coordinates, and joins the previous pixel to the current one with Brush.
 * Each new press moves to the next colour. With RefleshMode on, each release restores the clear
 * planes from a fresh copy of clearTex.
 */
using System;
using UnityEngine;

[Serializable]
public class ep204C2_Painter_test : MonoBehaviour
{
	
	public Texture2D baseTex;                                   //Required: The texture you want the user to draw on.
	public Texture2D clearTex;
	
	public GameObject obj_PaintPlane;
	public GameObject obj_LinkPaintPlane;
	public GameObject[] obj_LinkPaintPlanes;
	public GameObject obj_ClearPlane;
	public GameObject[] obj_ClearPlanes;
	
	public AudioSource sound_Touch;
	public Transform effect_Touch;
	
	/// <summary>
	/// Strokes and resets write into these runtime copies, while baseTex and clearTex stay as the
	/// source for fresh clones.
	/// </summary>
	private Texture2D clone_PaintTexture;
	private Texture2D clone_ClearTexture;
	
	private Vector2 dragStart;									//Drag start on texture
	private Vector2 dragEnd;									//Drag end on texture
	
	public Samples AntiAlias = Samples.Samples4;                //Anit-aliasing quality. You can put more or less depending on platform & texture size.
	public ToolPaint_ep204 tool = ToolPaint_ep204.Brush;                  	//current tool
	public Color[] drawColors;
	public Color resetColor = Color.white;
	public LineTool_ep204 lineTool;							//all of the parameters for the line tool
	public BrushTool_ep204 brush;							//all of the parameters for the brush and the brush gui
	public EraserTool_ep204 eraser;							//all of the parameters for the eraser and the eraser gui
	public bool RefleshMode = true;
	public bool TutorialMode;
	public Transform DrawFinger;
	
	/// <summary>
	/// Pixel where the last stroke segment ended. Vector2.zero means there is none, which makes
	/// Brush paint a single dot.
	/// </summary>
	private Vector2 preDrag;
	private Vector2 mouse;										//screen position of mouse or tap
	
	public RaycastHit hit;
	public Renderer tempRenderer;								//a renderer component found on our clicked object
	public MeshCollider tempMeshCollider;						//a meshcollider found on our clicked object
	public Texture2D tex;
	public Texture2D[] textures;
	private Vector2 pixelUV;									//a texture coordinate that was click on a model
	private Texture2D tempTex;
	
	/// <summary>
	/// Index into drawColors. SelectIndexColor advances it on each press before any painting, so
	/// with two or more colours the first stroke uses index 1.
	/// </summary>
	private int indexColor;
	public bool bStart;

	public virtual void Start()
	{
		ResetData();
	}

	public virtual void ResetData()
	{
		clone_PaintTexture = UnityEngine.Object.Instantiate(baseTex, new Vector3(0f, 0f, 0f), Quaternion.identity) as Texture2D;
		if (obj_PaintPlane != null)
			obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		if (obj_LinkPaintPlane != null)
			obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		
		if (obj_LinkPaintPlanes.Length != 0)
		{
			for (int i = 0; i < obj_LinkPaintPlanes.Length; i++)
				obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
		}
		
		if (clearTex != null)
		{
			clone_ClearTexture = UnityEngine.Object.Instantiate(clearTex, new Vector3(0f, 0f, 0f), Quaternion.identity) as Texture2D;
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			for (int i = 0; i < obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
	}
	

	public virtual void Update()
	{

		if (!bStart)
			return;

		bool isHit = false;
		int index;
		RaycastHit[] hits;
		RaycastHit rayHit;

		if (TutorialMode)
		{
			// In tutorial mode DrawFinger stands in for the cursor: its world position is
			// projected to the screen and ray-cast like a touch.
			mouse = camera.WorldToScreenPoint(DrawFinger.position);
			if (!Physics.Raycast(camera.ScreenPointToRay(mouse), out hit))
				return;
			
			if (Time.timeScale == 0)
				return;
			
			tempRenderer = hit.collider.renderer;
			// Unity fills textureCoord only for MeshCollider hits, which is why a missing
			// MeshCollider aborts below.
			tempMeshCollider = hit.collider as MeshCollider;
			
			//no material, no texture? no meshcollider?  abort mission!
			if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
				return;
			
			tex = tempRenderer.material.mainTexture as Texture2D;
			
			//unrwap the texturecoordinate on the hit point the texturecoordinate if mesh
			pixelUV = hit.textureCoord;
			// Scales UV to pixels. For example, UV (0.25, 0.5) on a 512×256 texture gives (128,
			// 128) after rounding.
			pixelUV.x *= tex.width;
			pixelUV.y *= tex.height;

			dragEnd.x = Mathf.Round(pixelUV.x);
			dragEnd.y = Mathf.Round(pixelUV.y);
			
			Brush(dragEnd, preDrag, tex);
			
			// The tutorial path has no press or release, so the stroke runs on from each frame's
			// pixel to the next.
			preDrag = dragEnd;
		}
		else
		{
			index = 0;

			// Android and iOS read the first touch; other platforms read the mouse.
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (Input.touchCount > 0)
				{
					mouse = Input.touches[0].position;
					hits = new RaycastHit[0];
					// RaycastAll returns every collider within 100 units, so the paint plane is
					// found even behind other objects.
					hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);

					if (hits.Length == 0)
					{
						dragStart = Vector2.zero;
						dragEnd = Vector2.zero;
						preDrag = dragEnd;
					}
					else
					{
					
						if (Time.timeScale == 0)
							return;
					
						for (rayHit = new RaycastHit(); index < hits.Length; index++)
						{	
							rayHit = hits[index];
						
							// A hit tagged CollisionBox ends the frame with no painting, unless
							// the loop has already stopped at an unusable paint plane.
							if (rayHit.transform.gameObject.tag == "CollisionBox")
								return;
							
							if (rayHit.transform.gameObject == obj_PaintPlane)
							{
								isHit = true;
								tempRenderer = rayHit.collider.renderer;
								tempMeshCollider = rayHit.collider as MeshCollider;
								
								if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
									break;
								
								// The paint plane's current texture replaces slot 0. Any other
								// filled slots of textures are stroked with the same pixel
								// coordinates.
								textures[0] = tempRenderer.material.mainTexture as Texture2D;

								// Only RGBA32 and ARGB32 textures are painted; Brush repeats the
								// same check.
								if( textures[0].format != TextureFormat.RGBA32 && textures[0].format != TextureFormat.ARGB32)
									break;
								
								pixelUV = rayHit.textureCoord;
								pixelUV.x *= (float) textures[0].width;
								pixelUV.y *= (float) textures[0].height;
							}
							else 
							{
								preDrag = Vector2.zero;
							} 
						}
						
						if (isHit)
						{
							// A new touch records the start pixel, seeds preDrag so the first
							// segment begins there, and moves to the next colour.
							if (Input.touches[0].phase == TouchPhase.Began)
							{
								dragStart.x = Mathf.Round(pixelUV.x);
								dragStart.y = Mathf.Round(pixelUV.y);
								preDrag = dragStart;
								SelectIndexColor();
								if (sound_Touch != null)
									sound_Touch.Stop();
							}
							else if (Input.touches[0].phase == TouchPhase.Moved)
							{
								dragEnd.x = Mathf.Round(pixelUV.x);
								dragEnd.y = Mathf.Round(pixelUV.y);

								for (int i = 0; i < textures.Length; i++)
									if (textures[i] != null)
										Brush(dragEnd, preDrag, textures[i]);

								// Sound and effect start only when the sound isn't already playing
								// and the touch has left the start pixel. The effect spawns at the
								// first RaycastAll hit.
								if (sound_Touch != null)
									if (!sound_Touch.isPlaying)
										if (dragStart != dragEnd)
										{
											sound_Touch.Play();
											
											if (effect_Touch != null)
											{
												UnityEngine.Object.Instantiate(effect_Touch,hits[0].point,effect_Touch.rotation);
											}
										}
							}
							
							if (Input.touches[0].phase == TouchPhase.Canceled || Input.touches[0].phase == TouchPhase.Ended)
							{
								dragStart = Vector2.zero;
								dragEnd = Vector2.zero;
								// With RefleshMode set, lifting the finger restores the clear
								// planes to the untouched clearTex image.
								if (RefleshMode == true)
									SetClearTexture();
								if (sound_Touch != null)
									sound_Touch.Stop();
							}
							
							// After an end or cancel, dragEnd is zero, so preDrag resets and the
							// next stroke can't join the last one.
							preDrag = dragEnd;
						}	
					}
				}
			}
			else
			{
				mouse = Input.mousePosition;
				hits = new RaycastHit[0];
				hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100f);		
				if (hits.Length == 0)
				{
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
					preDrag = dragEnd;
				}
				else
				{
				
					if (Time.timeScale == 0)
						return;
				
					for (rayHit = new RaycastHit(); index < hits.Length; index++)
					{	
						rayHit = hits[index];
					
						if (rayHit.transform.gameObject.tag == "CollisionBox")
							return;
						
						if (rayHit.transform.gameObject == obj_PaintPlane)
						{
							isHit = true;
							tempRenderer = rayHit.collider.renderer;
							tempMeshCollider = rayHit.collider as MeshCollider;
							
							if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
								break;
							
							textures[0] = tempRenderer.material.mainTexture as Texture2D;
							if( textures[0].format != TextureFormat.RGBA32 && textures[0].format != TextureFormat.ARGB32)
								break;
							
							pixelUV = rayHit.textureCoord;
							pixelUV.x *= (float) textures[0].width;
							pixelUV.y *= (float) textures[0].height;
						}
						else 
						{
							// As in the touch branch, a hit on another object resets preDrag to
							// zero. The next Brush then starts with a dot.
							preDrag = Vector2.zero;
						} 
					}
					
					if (isHit)
					{
						// On desktop, pressing T wipes the painting to resetColor.
						if (Input.GetKeyDown("t"))
							SetClearPicture();
						
						if (Input.GetKeyDown("mouse 0"))
						{
							dragStart.x = Mathf.Round(pixelUV.x);
							dragStart.y = Mathf.Round(pixelUV.y);
							preDrag = dragStart;
							SelectIndexColor();
							if (sound_Touch != null)
								sound_Touch.Stop();
						}
						else if (Input.GetKey("mouse 0"))
				        {
							dragEnd.x = Mathf.Round(pixelUV.x);
							dragEnd.y = Mathf.Round(pixelUV.y);

							for (int i = 0; i < textures.Length; i++)
								if (textures[i] != null)
									Brush(dragEnd, preDrag, textures[i]);

							if (sound_Touch != null)
								if (!sound_Touch.isPlaying)
									if (dragStart != dragEnd)
									{
										sound_Touch.Play();
										
										if (effect_Touch != null)
										{
											UnityEngine.Object.Instantiate(effect_Touch,hits[0].point,effect_Touch.rotation);
										}
									}
						}
						
						if (Input.GetKeyUp("mouse 0"))
				        {
							dragStart = Vector2.zero;
							dragEnd = Vector2.zero;
							if (RefleshMode == true)
								SetClearTexture();
							if (sound_Touch != null)
								sound_Touch.Stop();
						}
						
						preDrag = dragEnd;
					}	
				}
			}
		}
	}
	
	//Select Brush Color
	public virtual void SelectIndexColor()
	{
		// Wraps around: with three colours the index goes 0, 1, 2, 0; with one colour it stays 0.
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
	/// Only refreshes the cached screen position. Android reads the first touch here, and every
	/// other platform, iOS included, reads the mouse.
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
	
	public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
	{
		if (tex.format != TextureFormat.RGBA32 && tex.format != TextureFormat.ARGB32)
			return;
		
		// NumSamples is a static setting on Drawing, so it is set again before each paint call.
		Drawing.NumSamples = AntiAlias;
		
		// A zero start point means no previous pixel, so the segment collapses to a dot at p1. A
		// real stroke point at pixel (0,0) is read the same way.
		if (p2 == Vector2.zero)
			p2 = p1;
		
		Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		
		// Apply uploads the changed pixels to the GPU; without it the stroke wouldn't show.
		tex.Apply();
	}
	
	//Start paint when tap on paint object
	public virtual void BrushStart(Vector2 p1, Texture2D tex)
	{
		if (tex.format != TextureFormat.RGBA32 && tex.format != TextureFormat.ARGB32)
			return;
		
		Drawing.NumSamples = AntiAlias;
		
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
		
		tex.Apply();
	}
	
	public virtual void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;
		
		if (p2 == Vector2.zero)
			p2 = p1;
		
		// Paints white into baseTex itself rather than into clone_PaintTexture.
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply();
	}	
	
	public virtual void SetClearTexture()
	{
		Debug.Log("SetClearTexture");
		if (clearTex != null)
		{
			// The previous clone is destroyed before a new one is made, so repeated releases don't
			// pile up textures.
			if (clone_ClearTexture != null)
				UnityEngine.Object.Destroy(clone_ClearTexture);
			clone_ClearTexture = UnityEngine.Object.Instantiate(clearTex, new Vector3(0f, 0f, 0f), Quaternion.identity) as Texture2D;
			
			if (obj_ClearPlane != null)
				obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;

			for (int i = 0; i < obj_ClearPlanes.Length; i++)
				obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
		}
	}
	
	public virtual void SetClearPicture()
	{
		// NumSamples stays at Samples32 afterwards until the next Brush or Eraser sets it back to
		// AntiAlias.
		Drawing.NumSamples = Samples.Samples32;
		
		Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
		clone_PaintTexture.Apply();
		// tex holds the texture last hit in tutorial mode, so it is wiped too when one has been
		// set.
		if(tex != null){
			Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
			tex.Apply();
		}
	}

	public virtual void StartPaint()
	{
		// Update ignores all input until this is called, and again after StopPaint.
		bStart = true;
	}

	public virtual void StopPaint()
	{
		bStart = false;
	}
}
