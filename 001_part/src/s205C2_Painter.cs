using UnityEngine;

   
[System.Serializable]
public class LineTool_s205C2
{
	public float width;

	public LineTool_s205C2()
	{
		width = 1;
	}
}

[System.Serializable]
public class EraserTool_s205C2
{
	public float width;
	public float hardness;

	public EraserTool_s205C2()
	{
		width = 1;
		hardness = 1;
	}
}

//붓
[System.Serializable]
public class BrushTool_s205C2
{
	public float width;
	public float hardness;
	public float spacing;

	public BrushTool_s205C2()
	{
		width = 1;
		spacing = 10;
	}
}

//스트로크(지웠다 표시, 지웠다 표시)
[System.Serializable]
public class Stroke_s205C2
{
	public bool enabled;
	public float width;

	public Stroke_s205C2()
	{
		width = 1;
	}
}

//메인
[System.Serializable]
public class s205C2_Painter : MonoBehaviour
{
//원본이 되는 텍스쳐//실제로 그림이 그려지는 텍스쳐를 영역별로 입혀주세요
	public Texture2D baseTex;
	public Texture2D clearTex;
//실제로 그림이 그려지는 플랜
	public GameObject obj_PaintPlane;
	public GameObject obj_LinkPaintPlane;
	/// <summary>
	/// Every entry must be non-null, because ResetData sets a renderer on each element without
	/// checking.
	/// </summary>
	public GameObject[] obj_LinkPaintPlanes;	//메쉬 면이 덜 만들어진 평면 갯수만큼
//그림이 그려진 후표시되는 플랜
	public GameObject obj_ClearPlane;
	public GameObject[] obj_ClearPlanes;//메쉬 면이 덜 만들어진 평면 갯수만큼
//붓터치 사운드
	public AudioSource sound_Touch;
//손가락 터치 이팩트
	public Transform effect_Touch;
//그림 그려질 때 풀잎 이팩트
	public GameObject effect_drawing;
//복사하여 사용할 텍스쳐
	Texture2D clone_PaintTexture;
	Texture2D clone_ClearTexture;
//중복되는 위치 방지
	Vector2 dragStart;
	Vector2 dragEnd;

//화면 FPS가 떨어져도 안티에일리어스 적용되게 설정
	public Samples AntiAlias = Samples.Samples4;

	public ToolPaint_s205C2 tool = ToolPaint_s205C2.Brush;
	public Color[] drawColors;
	public Color resetColor = Color.white;
	public LineTool_s205C2 lineTool;
	public BrushTool_s205C2 brush;
	public EraserTool_s205C2 eraser;
	public bool RefleshMode = true;
	public bool TutorialMode = false;

	public Transform DrawFinger;
	Vector2 preDrag;
	Vector2 mouse;

	public RaycastHit hit;
	public Renderer tempRenderer;
	public MeshCollider tempMeshCollider;
	public Texture2D tex;
	public Texture2D[] textures;
	Vector2 pixelUV;
	Texture2D tempTex;
	int indexColor = 0;

	public bool bStart = false;

	public void Start()
	{
		ResetData();
	}
	
	public void ResetData()
	{
//메인 스크린 그릴 TEXTURE 설정
		clone_PaintTexture = (Texture2D)Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);//안해주면 원본도 그리는 상황발생, 원본 + 복사본 = 같이 그림 그려짐
//영역별 TEXTURE 설정
		if(obj_PaintPlane != null)	obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		if(obj_LinkPaintPlane != null)	obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
		int i;
		// The Length check does not guard against null, so this array must be assigned even when
		// it is empty.
		if( obj_LinkPaintPlanes.Length != 0 )
			{
				for( i=0; i<obj_LinkPaintPlanes.Length; i++ )
					obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
			}
		
//지우기용 TEXTURE 설정
		if(clearTex != null)
			{
				clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);//안해주면 원본도 그리는 상황발생, 원본 + 복사본 = 같이 그림 그려짐
				// Unlike the paint planes, obj_ClearPlane is not null-checked here, so it must be
				// set whenever clearTex is.
				obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
				for( i=0; i<obj_ClearPlanes.Length; i++ )
					obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
			}
	}

	public void Update()
	{
		if( bStart == false )
			{
				// This message is sent on every frame while painting is off, not only once when it
				// stops.
				effect_drawing.SendMessage("StopDrag", SendMessageOptions.DontRequireReceiver);
				return;
			}
		else
			{
				effect_drawing.SendMessage("StartDrag", SendMessageOptions.DontRequireReceiver);
			}
	
		var i = 0;

		//안드로이드일 때
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				//터치한 상태면
				if(Input.touchCount > 0)
					{
						mouse = Input.touches[0].position;
						RaycastHit[] hits = null;
						// The ray reaches only 100 units, so surfaces farther from this camera are
						// never painted.
						hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100);
						System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

						if(hits.Length == 0)
							{
								//초기화
								dragStart = Vector2.zero;
								dragEnd = Vector2.zero;
								preDrag = dragEnd;

								tempRenderer = null;
								tempMeshCollider = null;
								textures[0] = null;

								sound_Touch.Stop();
							}
						else
							{
								//잠시 멈춘 상태인 경우
								if(Time.timeScale == 0) return;

								System.Array.Clear(textures, 0, textures.Length);
								for(i=0; i<hits.Length; i++)
									{
										var hit = hits[i];

										// A "CollisionBox" hit anywhere in the hit list cancels
										// painting for the whole frame, even if a paintable
										// surface was hit first; a lifted finger still ends the stroke.
										if(hit.transform.gameObject.tag == "CollisionBox")
											{
												if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) break;
												return;
											}

										tempRenderer = hit.collider.renderer;
										tempMeshCollider = hit.collider as MeshCollider;

										// The loop stops at the first hit without a renderer,
										// texture or MeshCollider, because textureCoord is only
										// valid on a MeshCollider.
										if(tempRenderer == null || tempRenderer.sharedMaterial == null || 
											 tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) {
											break;
										}
										// Hits beyond the length of textures are skipped; only hit
										// 0 sets pixelUV, so every texture is painted at the first
										// surface's pixel position.
										if(i < textures.Length)
											{
												textures[i] = (Texture2D)tempRenderer.material.mainTexture;
												if(textures[i].format != TextureFormat.ARGB32 && 
													 textures[i].format != TextureFormat.RGB24) {
													break;
												}
												if(i == 0)
													{
														textures[0] = (Texture2D)tempRenderer.material.mainTexture;
														pixelUV = hit.textureCoord;
														// Turns UV into pixel coordinates, for example UV
														// (0.5, 0.25) on a 512×256 texture becomes (256,
														// 64).
														pixelUV.x *= textures[0].width;
														pixelUV.y *= textures[0].height;
													}
											}
									}
								if (Input.touches[0].phase == TouchPhase.Began)
									{
										dragStart.x = Mathf.Round(pixelUV.x);
										dragStart.y = Mathf.Round(pixelUV.y);

										Debug.Log("color : "+indexColor);
										//터치 시 사운드
										if(sound_Touch != null)	sound_Touch.Stop();
									}
								if (Input.touches[0].phase == TouchPhase.Moved)
									{
										dragEnd.x = Mathf.Round(pixelUV.x);
										dragEnd.y = Mathf.Round(pixelUV.y);

										foreach(var t in textures)
											if(t != null)
												{
													Brush(dragEnd, preDrag, t);

													// Only spawns the effect while the sound is stopped,
													// and starts the sound together with it.
													if(sound_Touch != null && sound_Touch.isPlaying == false && dragStart != dragEnd)
														{
															sound_Touch.Play();
															if(effect_Touch != null)	Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
														}
												}
									}
								if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
									{
										//초기화
										dragStart = Vector2.zero;
										dragEnd = Vector2.zero;
										//리플레쉬 모드일 경우
										if(RefleshMode) SetClearTexture();
										//터치 사운드
										if(sound_Touch != null)	sound_Touch.Stop();
										//튜토리얼 모드인 경우
										if(TutorialMode)
											{
												TutorialMode = false;
												bStart = false;
											}
									}
								//전에 그려진 거랑 겹치지 않게
								preDrag = dragEnd;
							}
					}
			}
		else
			{
				//마우스 포지션 갖고옴
				mouse = Input.mousePosition;
				RaycastHit[] hits = null;
				hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100);
				System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

				if(hits.Length == 0)
					{
						//초기화
						dragStart = Vector2.zero;
						dragEnd = Vector2.zero;
						preDrag = dragEnd;

						tempRenderer = null;
						tempMeshCollider = null;
						textures[0] = null;

						sound_Touch.Stop();
					}
				else
					{
						//잠시 멈춘 상태인 경우
						if(Time.timeScale == 0) return;

						System.Array.Clear(textures, 0, textures.Length);
						for(i=0; i<hits.Length; i++)
							{
								var hit = hits[i];

								if(hit.transform.gameObject.tag == "CollisionBox")
									{
										if(Input.GetKeyUp("mouse 0")) break;
										return;
									}

								tempRenderer = hit.collider.renderer;
								tempMeshCollider = hit.collider as MeshCollider;

								if(tempRenderer == null || tempRenderer.sharedMaterial == null || 
									 tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) {
									break;
								}
								if(i < textures.Length)
									{
										textures[i] = (Texture2D)tempRenderer.material.mainTexture;
										if(textures[i].format != TextureFormat.ARGB32 && 
											 textures[i].format != TextureFormat.RGB24) {
											break;
										}
										if(i == 0)
											{
												textures[0] = (Texture2D)tempRenderer.material.mainTexture;
												pixelUV = hit.textureCoord;
												pixelUV.x *= textures[0].width;
												pixelUV.y *= textures[0].height;
											}
									}
							}
						//테스트 버튼
						if (Input.GetKeyDown("t"))
							{
								SetClearPicture();
							}
						//마우스 버튼을 누르는 그 순간
						if (Input.GetKeyDown("mouse 0"))
							{
								dragStart.x = Mathf.Round(pixelUV.x);
								dragStart.y = Mathf.Round(pixelUV.y);

								//터치 사운드
								if(sound_Touch != null)	sound_Touch.Stop();
							}
						//마우스 버튼을 누르는 순간부터
						else if (Input.GetKey("mouse 0"))
							{
								dragEnd.x = Mathf.Round(pixelUV.x);
								dragEnd.y = Mathf.Round(pixelUV.y);
								
								foreach(var t in textures)
									if(t != null)
										{
											Brush(dragEnd, preDrag, t);
											//터치 시 사운드
											if(sound_Touch != null && sound_Touch.isPlaying == false && dragStart != dragEnd)
												{
													sound_Touch.Play();
													if(effect_Touch != null)	Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
												}
										}
							}
						//8번 실수 수정
						if (Input.GetKeyUp("mouse 0") && dragStart != Vector2.zero)
							{
								//초기화
								dragStart = Vector2.zero;
								dragEnd = Vector2.zero;

								//리플레쉬 모드일 경우
								if(RefleshMode) SetClearTexture();
								//터치 사운드
								if(sound_Touch != null)	sound_Touch.Stop();
								//튜토리얼 모드인 경우
								if(TutorialMode)
									{
										TutorialMode = false;
										bStart = false;
									}
							}
						//전에 그려진 거랑 겹치지 않게
						preDrag = dragEnd;
					}
			}
	}

	//색상 순환
	public void SelectIndexColor()
	{
		// Wraps back to 0 after the last colour, for example with 3 colours the index runs 0, 1,
		// 2, 0.
		if( indexColor >= drawColors.Length-1 ) indexColor=0;
		else indexColor++;
	}

	public void DragReset()
	{
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = Vector2.zero;
	}
	
	public void DragStart()
	{
		if(Application.platform == RuntimePlatform.Android)
			{
				if(Input.touchCount > 0) mouse = Input.touches[0].position;
			}
		else
			{
				mouse = Input.mousePosition;
			}
	}
	
	public void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
	{
		//TextureFormat.ARGB32 // Color with alpha, 32 bpp. 색과 32bit의 alpha가 나옴.
    //TextureFormat.RGB24 // Color without alpha, 24 bpp. alpha 없이 24bit로 Texture에서 Color가 나옴.
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24) return;

		Drawing.NumSamples = AntiAlias;

		// A zero preDrag marks the start of a stroke, so the first segment shrinks to a single dot
		// at p1.
		if(p2 == Vector2.zero)	p2 = p1;

		//선 그리기
		Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
		// Apply uploads the changed pixels to the GPU for every segment on every frame, which
		// makes each stroke cost an upload.
		tex.Apply();
	}

	//붓누르면 찍히기
	public void BrushStart(Vector2 p1, Texture2D tex)
	{
		//TextureFormat.ARGB32 // Color with alpha, 32 bpp. 색과 32bit의 alpha가 나옴.
    //TextureFormat.RGB24 // Color without alpha, 24 bpp. alpha 없이 24bit로 Texture에서 Color가 나옴.
		if(tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGB24) return;

		Drawing.NumSamples = AntiAlias;


		//한번찍히고 끝
		Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
		tex.Apply();
	}

	public void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;

		if(p2 == Vector2.zero)	p2 = p1;

		//선 그리기
		Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
		baseTex.Apply();
	}

	public void SetClearTexture()
	{
		Debug.Log("SetClearTexture");

		if(clearTex != null)
			{
				// A new copy is made on each call, which throws away anything drawn on the
				// previous clear texture.
				if(clone_ClearTexture != null)	Destroy(clone_ClearTexture);
				clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);//안해주면 원본도 그리는 상황발생, 원본 + 복사본 = 같이 그림 그려짐
				if(obj_ClearPlane != null)	obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
				for( int i=0; i<obj_ClearPlanes.Length; i++ )
					obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
			}
	}	
	
	public void SetClearPicture()
	{
		// Raises the sample count for later Brush calls only until they set NumSamples back to
		// AntiAlias.
		Drawing.NumSamples = Samples.Samples32;
		Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
		clone_PaintTexture.Apply();

		//두번째 그림
		if(tex != null)
			{
				Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
				tex.Apply();
			}
	}
	
	void PaintStart()
	{
		bStart = true;
	}

	void PaintStop()
	{
		bStart = false;

		//초기화
		dragStart = Vector2.zero;
		dragEnd = Vector2.zero;
		preDrag = dragEnd;

		tempRenderer = null;
		tempMeshCollider = null;
		// Clears only the first slot; the other slots are emptied when the next frame's hits are
		// read, so their old textures are not painted again.
		textures[0] = null;

		effect_drawing.SendMessage("StopDrag", SendMessageOptions.DontRequireReceiver);
		sound_Touch.Stop();
	}

	void SetPaintColor( int index )
	{
		indexColor = index;
	}

	void SetPaintPlane( GameObject paintPlane )
	{
		obj_PaintPlane = paintPlane;

		// Makes a new paint clone and attaches it to the new plane as well as the linked planes.
		ResetData();
	}
}
