/*
 * Lets the player paint on textured meshes with a mouse, a touch, or a tutorial finger transform.
 * ResetData gives the paint planes one shared runtime copy of baseTex and the clear planes a copy
 * of clearTex. Each frame Update raycasts from this object's camera and collects the main textures
 * of the nearest mesh-collider hits. It converts the nearest hit's UV to pixels, then calls
 * BrushStart, Brush and SetClearTexture on press, drag and release. Strokes are drawn through
 * Drawing with the colour chosen by SelectIndexColor and the brush width and hardness.
 */
using System;
using UnityEngine;

[Serializable]
public class painter_109_C3 : MonoBehaviour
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
	
	private Vector2 dragStart;
	
	private Vector2 dragEnd;
	
	public Samples AntiAlias = Samples.Samples4;
	
	public ToolPaint_109_C3 tool = ToolPaint_109_C3.Brush;
	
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
	
	/// <summary>
	/// Holds one texture per ray hit, nearest first, and is refilled every frame. Its length caps
	/// how many stacked surfaces a single stroke paints.
	/// </summary>
	public Texture2D[] textures;
	
	private Vector2 pixelUV;
	
	private Texture2D tempTex;
	
	private  int indexColor;
	
	public  bool bStart;
	
	public  bool bDrawTouchStart;
	
			public virtual void  Start()
	{
		ResetData();
	}
	
	public virtual void  ResetData()
	{
		// Painting goes onto this copy. All link planes get the same instance, so a stroke on one
		// appears on all of them.
		clone_PaintTexture = ((Texture2D)(Instantiate(baseTex, Vector3.zero, Quaternion.identity)));
		if ((this.obj_PaintPlane != null))
		{
			obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		}
		if ((this.obj_LinkPaintPlane != null))
		{
			obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		}
		var i = 0;
		// Length is read without a null check, so the array must be assigned even when empty.
		if (this.obj_LinkPaintPlanes.Length != 0)
		{
			for (
			i = 0; i < this.obj_LinkPaintPlanes.Length; i++)
			{
				this.obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
			}
		}
		if ((clearTex != null))
		{
			clone_ClearTexture = ((Texture2D)(Instantiate(clearTex, Vector3.zero, Quaternion.identity)));
			obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			for (i = 0; i < this.obj_ClearPlanes.Length; i++)
			{
				this.obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
			}
		}
	}
	
	public virtual void  Update()
	{
		// Painting stays off while bStart is false.
		if (!bStart)
		{
			return;
		}
		var i = 0;
		if (TutorialMode)
		{
			// Tutorial mode ignores input. It projects DrawFinger to the screen, raycasts there
			// and draws from the previous point each frame while it hits a textured mesh collider;
			// the texture stays in tex for SetClearPicture.
			mouse = ((Vector2)(camera.WorldToScreenPoint(DrawFinger.position)));
			if (!Physics.Raycast(camera.ScreenPointToRay(((Vector3)(mouse))), out hit))
			{
				return;
			}
			if (Time.timeScale == 0)
			{
				return;
			}
			tempRenderer = hit.collider.renderer;
			tempMeshCollider = hit.collider as MeshCollider;
			// hit.textureCoord only holds a real UV for MeshCollider hits, which is why a mesh
			// collider is required.
			if (((tempRenderer == null) || (tempRenderer.sharedMaterial == null) || (tempRenderer.sharedMaterial.mainTexture == null) || (tempMeshCollider == null)))
			{
				return;
			}
			tex = ((Texture2D)(tempRenderer.material.mainTexture));
			// textureCoord runs from 0 to 1. For example, u 0.25 on a 512-wide texture gives pixel
			// x 128.
			pixelUV = hit.textureCoord;
			pixelUV.x *= tex.width;
			pixelUV.y *= tex.height;
			dragEnd.x = Mathf.Round(pixelUV.x);
			dragEnd.y = Mathf.Round(pixelUV.y);
			// preDrag starts at zero, which Brush treats as having no previous point, so the first
			// frame paints a dot.
			Brush(dragEnd, preDrag, tex);
			preDrag = dragEnd;
		}
		else
		{
			i = 0;
			if (((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer)))
			{
				if (Input.touchCount > 0)
				{
					mouse = Input.touches[0].position;
					var hitInfo = (RaycastHit[]) null;
					hitInfo = Physics.RaycastAll(camera.ScreenPointToRay(((Vector3)(mouse))), 100.0f);
					// The hits are sorted by distance so that index 0 is the nearest. RaycastAll
					// returns hits in no set order.
					Array.Sort(hitInfo, (a, b) => a.distance.CompareTo(b.distance));
					if (hitInfo.Length == 0)
					{
						dragStart = Vector2.zero;
						dragEnd = Vector2.zero;
						preDrag = dragEnd;
					}
					else
					{
						if (Time.timeScale == 0)
						{
							return;
						}
						// Scanning stops at the first hit without a mesh collider and texture; a
						// texture in a non-32-bit format is stored but ends the scan, and Brush
						// skips it. Pixel coordinates come only from the nearest hit.
						Array.Clear(textures, 0, textures.Length);
						var model = default(RaycastHit);
						i = 0;
						for (; i < hitInfo.Length; i++)
						{
							model = hitInfo[i];
							// A CollisionBox anywhere along the ray blocks painting for the whole
							// frame; a lifted finger still ends the stroke.
							if ((model.transform.gameObject.tag == "CollisionBox"))
							{
								if (((Input.touches[0].phase == TouchPhase.Ended) || (Input.touches[0].phase == TouchPhase.Canceled)))
								{
									break;
								}
								return;
							}
							tempRenderer = model.collider.renderer;
							tempMeshCollider = model.collider as MeshCollider;
							if (((tempRenderer == null) || (tempRenderer.sharedMaterial == null) || (tempRenderer.sharedMaterial.mainTexture == null) || (tempMeshCollider == null)))
							{
								break;
							}
							if ((i < textures.Length))
							{
								textures[i] = ((Texture2D)(tempRenderer.material.mainTexture));
								if (((textures[i].format != TextureFormat.ARGB32) && (textures[i].format != TextureFormat.RGBA32)))
								{
									break;
								}
								if ((i == 0))
								{
									textures[0] = ((Texture2D)(tempRenderer.material.mainTexture));
									pixelUV = model.textureCoord;
									pixelUV.x *= textures[0].width;
									pixelUV.y *= textures[0].height;
								}
							}
						}
						if ((Input.touches[0].phase == TouchPhase.Began))
						{
							// On touch begin, the next colour is picked for the new stroke. Only
							// if bDrawTouchStart is set is a dot stamped on every collected layer.
							dragStart.x = Mathf.Round(pixelUV.x);
							dragStart.y = Mathf.Round(pixelUV.y);
							SelectIndexColor();
							if ((sound_Touch != null))
							{
								sound_Touch.Stop();
							}
							if (bDrawTouchStart)
							{
								var textureArray = this.textures;
								for (
								i = 0; i < textureArray.Length; i++)
								{
									var texture = textureArray[i];
									if ((texture != null))
									{
										BrushStart(dragStart, texture);
									}
								}
							}
						}
						if ((Input.touches[0].phase == TouchPhase.Moved))
						{
							// A zero dragStart means no stroke has begun or it was cleared, so
							// nothing is drawn. A press landing exactly on pixel (0,0) also reads
							// as no stroke.
							if ((dragStart == Vector2.zero))
							{
								return;
							}
							dragEnd.x = Mathf.Round(pixelUV.x);
							dragEnd.y = Mathf.Round(pixelUV.y);
							var textureArray = this.textures;
							for (
							i = 0; i < textureArray.Length; i++)
							{
								var texture = textureArray[i];
								if ((texture != null))
								{
									// Every layer gets the same segment in the nearest texture's
									// pixel space.
									Brush(dragEnd, preDrag, texture);
								}
							}
							// The touch sound and effect start only after the finger leaves the
							// start pixel, and not again while the sound is still playing.
							if (((sound_Touch != null) && (sound_Touch.isPlaying == false) && (dragStart != dragEnd)))
							{
								sound_Touch.Play();
								if ((effect_Touch != null))
								{
									Instantiate(effect_Touch, hitInfo[0].point, effect_Touch.rotation);
								}
							}
						}
						if (((Input.touches[0].phase == TouchPhase.Ended) || (Input.touches[0].phase == TouchPhase.Canceled)))
						{
							dragStart = Vector2.zero;
							dragEnd = Vector2.zero;
							// With RefleshMode set, the clear overlay gets a fresh copy of
							// clearTex after every stroke.
							if (RefleshMode)
							{
								SetClearTexture();
							}
							if ((sound_Touch != null))
							{
								sound_Touch.Stop();
							}
						}
						// This is kept for the next frame's segment. After a release it is zero,
						// so the next stroke opens with a dot.
						preDrag = dragEnd;
					}
				}
			}
			else
			{
				// The desktop path mirrors the touch one using the left mouse button, and the T
				// key also wipes the picture.
				mouse = ((Vector2)(Input.mousePosition));
				var hitInfo = (RaycastHit[]) null;
				hitInfo = Physics.RaycastAll(camera.ScreenPointToRay(((Vector3)(mouse))), 100.0f);
				Array.Sort(hitInfo, (a, b) => a.distance.CompareTo(b.distance));
				if (hitInfo.Length == 0)
				{
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
					preDrag = dragEnd;
				}
				else
				{
					if (Time.timeScale == 0)
					{
						return;
					}
					Array.Clear(textures, 0, textures.Length);
					var model = default(RaycastHit);
					i = 0;
					for (; i < hitInfo.Length; i++)
					{
						model = hitInfo[i];
						if ((model.transform.gameObject.tag == "CollisionBox"))
						{
							// On the release frame the scan stops here, so the release handling
							// below still runs.
							if (Input.GetKeyUp("mouse 0"))
							{
								break;
							}
							return;
						}
						tempRenderer = model.collider.renderer;
						tempMeshCollider = model.collider as MeshCollider;
						if (((tempRenderer == null) || (tempRenderer.sharedMaterial == null) || (tempRenderer.sharedMaterial.mainTexture == null) || (tempMeshCollider == null)))
						{
							break;
						}
						if ((i < textures.Length))
						{
							textures[i] = ((Texture2D)(tempRenderer.material.mainTexture));
							if (((textures[i].format != TextureFormat.ARGB32) && (textures[i].format != TextureFormat.RGBA32)))
							{
								break;
							}
							if ((i == 0))
							{
								textures[0] = ((Texture2D)(tempRenderer.material.mainTexture));
								pixelUV = model.textureCoord;
								pixelUV.x *= textures[0].width;
								pixelUV.y *= textures[0].height;
							}
						}
					}
					if (Input.GetKeyDown("t"))
					{
						SetClearPicture();
					}
					if (Input.GetKeyDown("mouse 0"))
					{
						dragStart.x = Mathf.Round(pixelUV.x);
						dragStart.y = Mathf.Round(pixelUV.y);
						SelectIndexColor();
						if ((sound_Touch != null))
						{
							sound_Touch.Stop();
						}
						if (bDrawTouchStart)
						{
							var textureArray = this.textures;
							for (
							i = 0; i < textureArray.Length; i++)
							{
								var texture = textureArray[i];
								if ((texture != null))
								{
									BrushStart(dragStart, texture);
								}
							}
						}
					}
					else if (Input.GetKey("mouse 0"))
					{
						// While the button is held without a started stroke, the sound stays
						// silent and nothing is drawn.
						if ((dragStart == Vector2.zero))
						{
							if ((sound_Touch != null))
							{
								sound_Touch.Stop();
							}
							return;
						}
						dragEnd.x = Mathf.Round(pixelUV.x);
						dragEnd.y = Mathf.Round(pixelUV.y);
						var textureArray = this.textures;
						for (
						i = 0; i < textureArray.Length; i++)
						{
							var texture = textureArray[i];
							if ((texture != null))
							{
								Brush(dragEnd, preDrag, texture);
							}
						}
						if (((sound_Touch != null) && (sound_Touch.isPlaying == false) && (dragStart != dragEnd)))
						{
							sound_Touch.Play();
							if ((effect_Touch != null))
							{
								Instantiate(effect_Touch, hitInfo[0].point, effect_Touch.rotation);
							}
						}
					}
					// Only a release that ends a real stroke resets the drag and refreshes the
					// overlay.
					if ((Input.GetKeyUp("mouse 0") && (dragStart != Vector2.zero)))
					{
						dragStart = Vector2.zero;
						dragEnd = Vector2.zero;
						if (RefleshMode)
						{
							SetClearTexture();
						}
						if ((sound_Touch != null))
						{
							sound_Touch.Stop();
						}
					}
					preDrag = dragEnd;
				}
			}
		}
	}
	
	public virtual void  SelectIndexColor()
	{
		// Cycles through drawColors. With 3 colours indexColor goes 1, 2, 0, 1, so the first
		// stroke uses index 1; with one colour it stays 0.
		if ((indexColor >= this.drawColors.Length - 1))
		{
			indexColor = 0;
		}
		else
		{
			indexColor++;
		}
	}
	
	public virtual void  DragReset()
	{
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = Vector2.zero;
	}
	
	public virtual void  DragStart()
	{
		// This only stores the pointer position in mouse, and Update overwrites that value each
		// frame anyway.
		if ((Application.platform == RuntimePlatform.Android))
		{
			if ((Input.touchCount > 0))
			{
				mouse = Input.touches[0].position;
			}
		}
		else
		{
			mouse = ((Vector2)(Input.mousePosition));
		}
	}
	
	public virtual void  Brush(Vector2 p1, Vector2 p2, Texture2D tex)
	{
		if (((tex.format != TextureFormat.ARGB32) && (tex.format != TextureFormat.RGBA32)))
		{
			return;
		}
		Drawing.NumSamples = AntiAlias;
		// A zero previous point means the stroke has no earlier sample, so the line collapses to a
		// dot at p1.
		if ((p2 == Vector2.zero))
		{
			p2 = p1;
		}
		Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		// Apply uploads the changed pixels so the stroke shows. It runs once per call, so once per
		// layer per frame.
		tex.Apply();
	}
	
	public virtual void  BrushStart(Vector2 p1, Texture2D tex)
	{
		if (((tex.format != TextureFormat.ARGB32) && (tex.format != TextureFormat.RGBA32)))
		{
			return;
		}
		Drawing.NumSamples = AntiAlias;
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply();
	}
	
	public virtual void  Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;
		if ((p2 == Vector2.zero))
		{
			p2 = p1;
		}
		// This paints white into baseTex itself rather than clone_PaintTexture, so the change
		// carries into copies made by later ResetData calls.
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply();
	}
	
	public virtual void  SetClearTexture()
	{
		Debug.Log("SetClearTexture");
		if ((clone_ClearTexture != null))
		{
			// The previous copy is destroyed before a new one is made, so repeated strokes do not
			// pile up textures.
			Destroy(clone_ClearTexture);
		}
		if ((clearTex != null))
		{
			clone_ClearTexture = ((Texture2D)(Instantiate(clearTex, Vector3.zero, Quaternion.identity)));
			if ((obj_ClearPlane != null))
			{
				obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
			}
			for (var i = 0; i < this.obj_ClearPlanes.Length; i++)
			{
				this.obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
			}
		}
	}
	
	/// <summary>
	/// Fills the painted copy and the last tutorial-mode texture with resetColor at 32 samples.
	/// </summary>
	public virtual void  SetClearPicture()
	{
		Drawing.NumSamples = Samples.Samples32;
		Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
		clone_PaintTexture.Apply();
		if ((tex != null))
		{
			Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
			tex.Apply();
		}
	}
	
	public virtual void  Main()
	{
	}
	
}
