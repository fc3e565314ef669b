/*
 * Lets the player paint on a textured plane with the mouse. While drawing is enabled, each frame a
 * ray from the camera finds the paint plane, the hit's texture coordinate is scaled to pixels, and
 * a colored line is drawn from the previous frame's pixel to the current one on the textures
 * array. bStart gates all of this, and StartDrawing and EndDrawing toggle it from outside.
 * InputDown, Update, DrawBrush and EndBrush share dragStart, dragEnd and preDrag, with
 * Vector2.zero meaning unset. ResetData gives the current plane and every linked plane one shared
 * fresh copy of baseTex, so paint on one shows on all of them.
 */
using UnityEngine;
using Boo.Lang;

/* e2w2 = e304下
 * 增加静态挡住当前平面使用(obj_LinkPaintPlanes)
 */ [System.Serializable]
public class painter_e203_w2 : MonoBehaviour {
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
 /// <summary>
 /// Written into the static Drawing.NumSamples before each stroke, because SetClearPicture leaves
 /// that shared value at Samples32.
 /// </summary>
 public Samples				AntiAlias = Samples.Samples4;
 public Tool_e203_w2			tool = Tool_e203_w2.Brush;
 /// <summary>
 /// When true, SelectIndexColor picks a random index; otherwise it steps through drawColors in
 /// order.
 /// </summary>
 public bool				bRandomColorSelectMode;
 public Color[]				drawColors;
 public Color				resetColor = Color.white;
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
 /// <summary>
 /// Entry 0 is overwritten with the paint plane's texture on each hit; DrawBrush paints the entries
 /// in order and stops at the first null one.
 /// </summary>
 public Texture2D[]			textures;
 
 private Vector2			pixelUV;
 private Texture2D			tempTex;
 private int				indexColor;
 /// <summary>
 /// Starts at 0, so a first SetTargetPlane_Game1(0) call does nothing.
 /// </summary>
 private int				prevTargetIndex = 0;
 /// <summary>
 /// Update does nothing until StartDrawing sets this.
 /// </summary>
 public bool				bStart;

 /// <summary>
 /// SetClearTexture runs before ResetData, so the clearTex copy it shows is replaced at once by the
 /// baseTex copy and, since its name ends with "(Clone)", destroyed. SelectIndexColor here moves
 /// sequential mode from index 0 to 1.
 /// </summary>
 public virtual void  Start (){
  bStart = false;
  
  SetClearTexture();
  SelectIndexColor();
  ResetData();
 }
 
 /// <summary>
 /// Each call makes a new copy of baseTex, so Brush strokes land on the copy rather than on
 /// baseTex. Instantiate names copies with a "(Clone)" suffix, which is how the previous copy is
 /// recognised and destroyed while an imported texture is left alone.
 /// </summary>
 public virtual void  ResetData (){
  Texture oldTex = (obj_PaintPlane != null) ? obj_PaintPlane.renderer.material.mainTexture : null;
  clone_PaintTexture = (Texture2D)UnityEngine.Object.Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);
  if(obj_PaintPlane != null) obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
  // The old texture is read before the swap and destroyed only after the plane no longer uses it.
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
   // Every hit up to 100 units along the pointer ray is checked, so the plane is found even behind
   // other colliders; RaycastAll does not sort the hits by distance.
   hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);
   // Leaving every collider drops the drag, so the next hit starts a new point instead of joining
   // a line across the gap.
   if(hits.Length == 0){
    dragStart = Vector2.zero;
    dragEnd = Vector2.zero;
    preDrag = dragEnd;
    return;
   }
   // While the game is paused nothing is painted and preDrag is not advanced.
   if(Time.timeScale == 0) return;
   for(i = 0; i < hits.Length; i++){
    hit = hits[i];
    Debug.Log("Painter :: hits["+i+"]="+hit.transform.gameObject);
    // A hit on a CollisionBox-tagged object ends the whole frame even when the plane is also in
    // the list, so such objects block painting.
    if(hit.transform.gameObject.tag == "CollisionBox")
     return;
    // Matches by name, so any hit object that shares the plane's name also counts.
    if(hit.transform.gameObject.name == obj_PaintPlane.name){
     tempRenderer = obj_PaintPlane.collider.renderer;
     tempMeshCollider = obj_PaintPlane.collider as MeshCollider;
     
     if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) {
      break;
     }
     
     // The plane's texture goes into textures[0], whichever hit index found the plane, and that
     // needs the array to hold at least one entry.
     if(textures.Length > 0){
      // material, unlike sharedMaterial, gives this renderer's own material instance; its
      // mainTexture is the copy set by ResetData.
      textures[0] = (Texture2D)tempRenderer.material.mainTexture;
      
      // Only 32-bit formats are painted; any other format ends the hit loop without drawing.
      if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32) {
       break;
      }
      {
       pixelUV = hit.textureCoord;
       // Example: textureCoord (0.25, 0.5) on a 512x256 texture gives pixel (128, 128) before
       // DrawBrush rounds it.
       pixelUV.x *= textures[0].width;
       pixelUV.y *= textures[0].height;
       // A false result ends the frame before preDrag is updated and before the release check.
       if(!DrawBrush(hit.point)) return;
      }
      
     }
    }
   }
  }
  
  if (Input.GetMouseButtonUp(0))
   EndBrush();
  
  // The next frame's segment starts where this one ended.
  preDrag = dragEnd;
 }
 
 /// <summary>
 /// Records the press point in pixels as dragStart. If the press misses the plane, dragStart keeps
 /// its old value, which after EndBrush is zero, so DrawBrush refuses to paint.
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
    if(hit.transform.gameObject.name == obj_PaintPlane.name){
     tempRenderer = obj_PaintPlane.collider.renderer;
     tempMeshCollider = obj_PaintPlane.collider as MeshCollider;
     
     if(tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) return;
     if(textures.Length > 0){
      textures[0] = (Texture2D)tempRenderer.material.mainTexture;
      
      if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32) return;
      {
       pixelUV = hit.textureCoord;
       pixelUV.x *= textures[0].width;
       pixelUV.y *= textures[0].height;
       
       dragStart.x = Mathf.Round(pixelUV.x);
       dragStart.y = Mathf.Round(pixelUV.y);
       Debug.Log("drag Start: " + dragStart);
       
       // Stopping here lets DrawBrush restart the sound once the pointer moves.
       if(sound_Touch != null)
        sound_Touch.Stop();
      }
     }
    }
   }
  }
 }
 
 /// <summary>
 /// Paints from preDrag to the current pixel and returns false when nothing should be drawn, which
 /// makes Update stop for the frame.
 /// </summary>
 public virtual bool  DrawBrush (Vector3 hitPoint){
  // Zero means the press did not land on the plane, so the drag is ignored until the next press.
  if(dragStart == Vector2.zero){
   if(sound_Touch != null)
    sound_Touch.Stop();
   return false;
  }
  dragEnd.x = Mathf.Round(pixelUV.x);
  dragEnd.y = Mathf.Round(pixelUV.y);
  // Zero is the unset marker, so a hit that rounds to pixel (0, 0) is treated as no point.
  if(dragEnd == Vector2.zero){
   Debug.Log("dragEnd is Zero...");
   return false;
  }
  
  // When a null entry returns false, the entries before it have already been painted.
  foreach (Texture2D texture in textures) {
   if (texture != null) {
    Debug.Log("DrawBrush :: dragEnd=" + dragEnd + " preDrag=" + preDrag);
    Brush(dragEnd, preDrag, texture);
   } else {
    return false;
   }
  }
  
  // Sound and effect start only once the pointer has moved off the press pixel, and the effect
  // spawns at the world hit point.
  if(sound_Touch != null && !sound_Touch.isPlaying && dragStart != dragEnd){
   sound_Touch.Play();
   if(effect_Touch != null) Instantiate(effect_Touch, hitPoint, effect_Touch.rotation);
  }
  
  return true;
 }
 
 /// <summary>
 /// Skips the logging and the sound call when the drag is already idle.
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
 /// Sequential example with three colors: 0 to 1 to 2, then back to 0. Random.Range with ints
 /// excludes the upper bound, so the result is a valid index when the array is not empty.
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
 /// Only stores the pointer position in mouse; on Android the first touch is used, and with no
 /// touch mouse keeps its old value.
 /// </summary>
 public virtual void  DragStart (){
  if (Application.platform == RuntimePlatform.Android){
   if (Input.touchCount > 0) mouse = Input.touches[0].position;
  } else
   mouse = Input.mousePosition;
 }
 
 /// <summary>
 /// A zero p2 means there is no previous point, so a dot is drawn at p1. Apply uploads the changed
 /// pixels so the plane shows them.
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
 /// Paints a single dab at p1 with the current brush color.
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
 /// Paints white onto baseTex itself, so every later ResetData copy carries the erased area.
 /// </summary>
 public virtual void  Eraser (Vector2 p1, Vector2 p2){
  
  Debug.Log("Eraser 1~~~~~");
  Drawing.NumSamples = AntiAlias;
  if(p2 == Vector2.zero) p2 = p1;
  Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
  baseTex.Apply();
 }
 
 /// <summary>
 /// Unlike Brush, this makes no format check on tex.
 /// </summary>
 public virtual void  Eraser (Vector2 p1, Vector2 p2, Texture2D tex){
  Debug.Log("Eraser 2~~~~~");
  Drawing.NumSamples = AntiAlias;
  if(p2 == Vector2.zero) p2 = p1;
  Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, tex);
  tex.Apply();
 }
 
 /// <summary>
 /// Shows a copy of clearTex on the paint plane and clears the drag; does nothing when clearTex is
 /// unset.
 /// </summary>
 public virtual void  SetClearTexture (){
  Debug.Log("SetClearTexture 1");
  if(clearTex != null){
   Debug.Log("SetClearTexture 2");
   dragStart = Vector2.zero;
   dragEnd = Vector2.zero;
   preDrag = dragEnd;
   clone_ClearTexture = (Texture2D)UnityEngine.Object.Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
   obj_PaintPlane.renderer.material.mainTexture = clone_ClearTexture;
  }
 }
 
 /// <summary>
 /// Fills baseTex and tex with resetColor, and because ResetData copies baseTex, later copies start
 /// from this color. Drawing.NumSamples stays at Samples32 until the next Brush or Eraser call.
 /// </summary>
 public virtual void  SetClearPicture (){
  Debug.Log("SetClearPicture");
  Drawing.NumSamples = Samples.Samples32;
  Drawing.PaintAllTexture(resetColor, eraser.hardness, baseTex);
  baseTex.Apply();
  
  if ( tex != null ) {
   Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
   tex.Apply();
  }
 }
 
 /// <summary>
 /// With isChangeColor a random color is picked and its index is sent to GameController's SetColor;
 /// DontRequireReceiver avoids an error when nothing handles it.
 /// </summary>
 public virtual void  StartDrawing (bool isChangeColor){
  if(isChangeColor){
   indexColor = Random.Range(0, drawColors.Length);
   GameController.SendMessage("SetColor", indexColor, SendMessageOptions.DontRequireReceiver);
  }
  bStart = true;
 }
 
 public virtual void  EndDrawing (){
  bStart = false;
 }
 
 /// <summary>
 /// Example: calls with 2, then 2 again, switch only once. The old plane is reset first, giving it
 /// a fresh copy, and its parent gets ResetCollider. After the switch, the new plane and the linked
 /// planes share a second copy, and InputDown seeds dragStart from the current pointer so a held
 /// press can keep painting on the new plane without a new click.
 /// </summary>
 public virtual void  SetTargetPlane_Game1 (int targetIndex){
  if(prevTargetIndex != targetIndex){
   ResetData();
   obj_PaintPlane.transform.parent.SendMessage("ResetCollider", SendMessageOptions.DontRequireReceiver);
   prevTargetIndex = targetIndex;
   
   Debug.Log("======SetTargetPlane_Game1====== targetIndex=" + targetIndex);
   
   obj_PaintPlane = obj_PaintPanels[targetIndex];
   
   ResetData();
   InputDown();
  }
 }
 
 /// <summary>
 /// Switches planes on every call, with no ResetCollider message and no drag reset.
 /// </summary>
 public virtual void  SetTargetPlane_Game2 (int targetIndex){
  Debug.Log("======SetTargetPlane_Game2====== targetIndex=" + targetIndex);
  obj_PaintPlane = obj_PaintPanels[targetIndex];
  
  ResetData();
 }
 
 public virtual void Main () {}
}
