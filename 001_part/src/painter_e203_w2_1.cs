/*
 * Paints strokes onto a chosen plane from mouse input. A camera ray must hit the plane object
 * itself; the hit's texture coordinate is scaled to pixels, and lines are drawn frame to frame
 * onto the textures array. Drawing starts when StartDrawing sets bStart and stops with
 * EndDrawing_1. DrawBrush does not require a valid press, and SetTargetPlane_Game1_1 switches
 * planes, picks a random color and reports it to the new plane's parent. ResetData makes one
 * baseTex copy shared by the plane and all linked planes.
 */
using UnityEngine;
using Boo.Lang;

/* e2w2_1 = e304下
 * 增加静态挡住当前平面使用(obj_LinkPaintPlanes)
 */ [System.Serializable]
public class painter_e203_w2_1 : MonoBehaviour {
 public GameObject			GameController;
 
 public Texture2D			baseTex;		//原始图
 public Texture2D			clearTex;		//原始状态图
 public GameObject			obj_PaintPlane;
 public GameObject[]		obj_PaintPanels;
 public GameObject			obj_LinkPaintPlane;
 public GameObject[]		obj_LinkPaintPlanes;
 
 public GameObject			obj_ClearPlane;
 public GameObject[]		obj_ClearPlanes;
 public AudioSource			sound_Touch;
 public Transform			effect_Touch;
 private Texture2D			clone_PaintTexture;
 private Texture2D			clone_ClearTexture;
 
 private Vector2			dragStart;	//滑动起始点
 private Vector2			dragEnd;		//滑动结束点
 public Samples				AntiAlias = Samples.Samples4;
 public Tool_e203_w2			tool = Tool_e203_w2.Brush;
 public bool				bRandomColorSelectMode;
 public Color[]				drawColors;
 public LineTool_e203_w2		lineTool;
 public BrushTool_e203_w2		brush;
 public EraserTool_e203_w2	eraser;
 public bool				RefleshMode = true;
 public bool				TutorialMode;
 public Transform			DrawFinger;
 
 private Vector2			preDrag;		//滑动中间点(线条绘制用)
 private Vector2			mouse;
 public RaycastHit			hit;
 public Renderer			tempRenderer;
 public MeshCollider		tempMeshCollider;
 public Texture2D			tex;		//texture from hit詢폿을 통해 뽑아낸 texture.
 public Texture2D[]			textures;
 
 private Vector2			pixelUV;
 private Texture2D			tempTex;
 /// <summary>
 /// Stays 0 until SetTargetPlane_Game1_1 picks one, because Start does not call SelectIndexColor.
 /// </summary>
 private int				indexColor;
 private int				prevTargetIndex = 0;
 /// <summary>
 /// Update does nothing until StartDrawing sets this.
 /// </summary>
 public bool				bStart;

 /// <summary>
 /// The clearTex copy shown by SetClearTexture_1 is replaced in the next call by the baseTex copy
 /// and then destroyed, because its name ends with "(Clone)".
 /// </summary>
 public virtual void  Start (){
  bStart = false;
  SetClearTexture_1();
  ResetData();
 }
 
 /// <summary>
 /// Every call creates a new baseTex copy and shares it with the plane and the linked planes; the
 /// previous copy is destroyed only if its name shows Instantiate made it.
 /// </summary>
 public virtual void  ResetData (){
  Texture oldTex = (obj_PaintPlane != null) ? obj_PaintPlane.renderer.material.mainTexture : null;
  clone_PaintTexture = (Texture2D)UnityEngine.Object.Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);
  if(obj_PaintPlane != null) obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
  if(oldTex != null && oldTex != clone_PaintTexture && oldTex.name.EndsWith("(Clone)")) UnityEngine.Object.Destroy(oldTex);
  if(obj_LinkPaintPlane != null) obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
  int i = 0;
  if(obj_LinkPaintPlanes.Length != 0){
   for(i = 0; i < obj_LinkPaintPlanes.Length; i++) obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
  }
 }
 
 public virtual void  Update (){
  if (!bStart) return;
  int i = 0;
  RaycastHit[] hits = null;
  RaycastHit hit;
  
  if(Input.GetMouseButtonDown(0))
   InputDown();
  if (Input.GetMouseButton(0)){
   mouse = Input.mousePosition;
   // Any hit within 100 units counts; no hit at all clears the drag, so the next stroke starts
   // fresh.
   hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
   if(hits.Length == 0){
    dragStart = Vector2.zero;
    dragEnd = Vector2.zero;
    preDrag = dragEnd;
    return;
   }
   // Paused time stops painting.
   if(Time.timeScale == 0) return;
   for(i = 0; i < hits.Length; i++){
    hit = hits[i];
    // A CollisionBox hit anywhere in the list ends the frame and blocks painting.
    if(hit.transform.gameObject.tag == "CollisionBox")
     return;
    // Compares the object itself, so a different object with the same name does not count.
    if(hit.transform.gameObject == obj_PaintPlane){
     tempRenderer = obj_PaintPlane.collider.renderer;
     tempMeshCollider = obj_PaintPlane.collider as MeshCollider;
     
     if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) {
      break;
     }
     
     // The plane's texture is kept in textures[0], whatever the hit index.
     if(0 < textures.Length){
      // The renderer's material instance holds the copy from ResetData.
      textures[0] = (Texture2D)tempRenderer.material.mainTexture;
      
      if ((textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32)) {
       break;
      }
      {
       pixelUV = hit.textureCoord;
       pixelUV.x *= textures[0].width;
       // textureCoord (0.5, 0.1) on a 256x512 texture becomes (128, 51.2), which DrawBrush rounds
       // to (128, 51).
       pixelUV.y *= textures[0].height;
       // A false result skips the release check and the preDrag update.
       if(!DrawBrush(hit.point)) return;
      }
      
     }
    }
   }
  }
  
  if (Input.GetMouseButtonUp(0))
   EndBrush();
  
  // Carries this frame's point into the next segment.
  preDrag = dragEnd;
 }
 
 /// <summary>
 /// Sets dragStart in pixels from the press point; here it only decides whether sound plays,
 /// because DrawBrush paints without it.
 /// </summary>
 public virtual void  InputDown (){
  int i = 0;
  RaycastHit[] hits = null;
  RaycastHit hit;
  
  mouse = Input.mousePosition;
  hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
  if(hits.Length == 0){
   dragStart = Vector2.zero;
   dragEnd = Vector2.zero;
   preDrag = dragEnd;
  } else {
   if(Time.timeScale == 0) return;
   for(i = 0; i < hits.Length; i++){
    hit = hits[i];
    if(hit.transform.gameObject.tag == "CollisionBox")
     return;
    if(hit.transform.gameObject == obj_PaintPlane){
     tempRenderer = obj_PaintPlane.collider.renderer;
     tempMeshCollider = obj_PaintPlane.collider as MeshCollider;
     
     if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) return;
     if(0 < textures.Length){
      textures[0] = (Texture2D)tempRenderer.material.mainTexture;
      
      if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32) return;
      {
       pixelUV = hit.textureCoord;
       pixelUV.x *= textures[0].width;
       pixelUV.y *= textures[0].height;
       
       dragStart.x = Mathf.Round(pixelUV.x);
       dragStart.y = Mathf.Round(pixelUV.y);
       Debug.Log("drag Start: " + dragStart);
       
       if(sound_Touch != null)
        sound_Touch.Stop();
      }
     }
    }
   }
  }
 }
 
 /// <summary>
 /// Paints from preDrag to the current pixel on each texture in order, returning false at a null
 /// entry or when the point rounds to zero. dragStart is not checked, so a drag whose press missed
 /// the plane still paints once the pointer reaches it.
 /// </summary>
 public virtual bool  DrawBrush (Vector3 hitPoint){
  dragEnd.x = Mathf.Round(pixelUV.x);
  dragEnd.y = Mathf.Round(pixelUV.y);
  if(dragEnd == Vector2.zero){
   Debug.Log("dragEnd is Zero...");
   return false;
  }
  
  foreach (Texture2D texture in textures) {
   if (texture != null) {
    Brush(dragEnd, preDrag, texture);
   } else {
    return false;
   }
  }
  
  // Sound and the effect start only after the pointer has left the press pixel; when dragStart is
  // zero, any nonzero point qualifies.
  if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd){
   sound_Touch.Play();
   if(effect_Touch != null) Instantiate(effect_Touch, hitPoint, effect_Touch.rotation);
  }
  
  return true;
 }
 
 /// <summary>
 /// Returns quietly when the drag is already clear.
 /// </summary>
 public virtual void  EndBrush (){
  if(dragStart == Vector2.zero && dragEnd == Vector2.zero && preDrag == Vector2.zero) return;
  Debug.Log("End Brush...");
  dragStart = Vector2.zero;
  dragEnd = Vector2.zero;
  preDrag = Vector2.zero;
  if(sound_Touch != null)
   sound_Touch.Stop();
 }
 
 /// <summary>
 /// Random.Range with ints excludes the top value, so four colors give 0 to 3; sequential mode
 /// wraps from the last index to 0.
 /// </summary>
 public virtual void  SelectIndexColor (){
  if(bRandomColorSelectMode)
   indexColor = Random.Range(0, drawColors.Length);
  else {
   if(indexColor >= drawColors.Length - 1)
    indexColor = 0;
   else
    indexColor++;
  }
 }
 
 public virtual void  DragReset (){
  dragStart = Vector2.zero;
  dragEnd = Vector2.zero;
  preDrag = Vector2.zero;
 }
 
 /// <summary>
 /// Only stores the pointer in mouse; on Android with no touch the old value remains.
 /// </summary>
 public virtual void  DragStart (){
  if (Application.platform == RuntimePlatform.Android){
   if (Input.touchCount > 0) mouse = Input.touches[0].position;
  } else
   mouse = Input.mousePosition;
 }
 
 /// <summary>
 /// A zero p2 means there is no previous point, so a dot is drawn. NumSamples is set on every call
 /// because it is a static shared value.
 /// </summary>
 public virtual void  Brush (Vector2 p1, Vector2 p2, Texture2D tex){
  if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32) {
   Debug.Log("Brush Return");
   return;
  } else {
   Drawing.NumSamples = AntiAlias;
   if(p2 == Vector2.zero) p2 = p1;
   Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
   tex.Apply();
  } 
 }
 
 /// <summary>
 /// Draws a single dab at p1.
 /// </summary>
 public virtual void  BrushStart (Vector2 p1, Texture2D tex){
  if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32) {
   return;
  } else {
   Drawing.NumSamples = AntiAlias;
   Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
   tex.Apply();
  } 
 }
 
 /// <summary>
 /// Erases into baseTex, so later ResetData copies include the erased area.
 /// </summary>
 public virtual void  Eraser (Vector2 p1, Vector2 p2){
  Debug.Log("Eraser 1~~~~~");
  Drawing.NumSamples = AntiAlias;
  if(p2 == Vector2.zero) p2 = p1;
  Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
  baseTex.Apply();
 }
 
 /// <summary>
 /// Draws white on tex without checking its format.
 /// </summary>
 public virtual void  Eraser (Vector2 p1, Vector2 p2, Texture2D tex){
  Debug.Log("Eraser 2~~~~~");
  Drawing.NumSamples = AntiAlias;
  if(p2 == Vector2.zero) p2 = p1;
  Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, tex);
  tex.Apply();
 }
 
 /// <summary>
 /// Shows a copy of clearTex on the plane and clears the drag; obj_PaintPlane must be set whenever
 /// clearTex is set.
 /// </summary>
 public virtual void  SetClearTexture_1 (){
  Debug.Log("SetClearTexture_1 1");
  if(clearTex != null){
   Debug.Log("SetClearTexture_1 2");
   dragStart = Vector2.zero;
   dragEnd = Vector2.zero;
   preDrag = dragEnd;
   clone_ClearTexture = (Texture2D)UnityEngine.Object.Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
   obj_PaintPlane.renderer.material.mainTexture = clone_ClearTexture;
  }
 }
 
 /// <summary>
 /// isChangeColor is not used; this only enables Update.
 /// </summary>
 public virtual void  StartDrawing (bool isChangeColor){
  Debug.Log("StartDrawing_1");
  bStart = true;
 }
 
 public virtual void  EndDrawing_1 (){
  Debug.Log("EndDrawing_1");
  bStart = false;
 }
 
 /// <summary>
 /// Switches on every call, even to the same index. The new plane and linked planes get a fresh
 /// baseTex copy, a random color is chosen, and its index is sent as SetColor to the plane's
 /// parent, with no error if nothing receives it.
 /// </summary>
 public virtual void  SetTargetPlane_Game1_1 (int targetIndex){
  Debug.Log("======SetTargetPlane_Game1_1====== targetIndex=" + targetIndex);
  obj_PaintPlane = obj_PaintPanels[targetIndex];
  
  ResetData();
  indexColor = Random.Range(0, drawColors.Length);
  obj_PaintPlane.transform.parent.SendMessage("SetColor", indexColor, SendMessageOptions.DontRequireReceiver);
 }
 
 public virtual void Main () {}
}
