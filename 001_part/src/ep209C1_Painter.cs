/*
 * Lets the player paint on textured meshes. Once bStart is set, each frame casts a ray from the
 * camera, through the mouse or through DrawFinger in tutorial mode, and turns the hit into texture
 * pixel coordinates. A line from the previous point to the new one is then painted with the
 * Drawing helper. ResetData clones the base and clear textures and gives each clone to several
 * planes, so paint on one plane shows on all of them. Releasing the mouse can restore the clear
 * texture, and the T key floods the painted copy with resetColor.
 */
using UnityEngine;

[System.Serializable]
public class LineTool_209
{
    public float width;
    public LineTool_209()
    {
        width = 1;
    }
}

[System.Serializable]
public class EraserTool_209
{
    public float width;
    public float hardness;
    public EraserTool_209()
    {
        width = 1;
        hardness = 1;
    }
}

[System.Serializable]
public class BrushTool_209
{
    public float width;
    public float hardness;
    public float spacing;
    public BrushTool_209()
    {
        width = 1;
        spacing = 10;
    }
}

[System.Serializable]
public class Stroke_209
{
    public bool enabled;
    public float width;
    public Stroke_209()
    {
        width = 1;
    }
}

[System.Serializable]
public class ep209C1_Painter : MonoBehaviour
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
    /// dragStart and dragEnd hold rounded pixel coordinates, and Vector2.zero means no stroke is in
    /// progress.
    /// </summary>
    private Vector2 dragStart;
    private Vector2 dragEnd;
    public Samples AntiAlias = Samples.Samples4;
    public ToolPaint_209 tool = ToolPaint_209.Brush;
    public Color[] drawColors;
    public Color resetColor = Color.white;
    public LineTool_209 lineTool;
    public BrushTool_209 brush;
    public EraserTool_209 eraser;
    public bool RefleshMode = true;
    public bool TutorialMode = false;
    public Transform DrawFinger;
    private Vector2 preDrag;
    private Vector2 mouse;
    public RaycastHit hit;
    public Renderer tempRenderer;
    public MeshCollider tempMeshCollider;
    public Texture2D tex;
    public Texture2D[] textures;
    private Vector2 pixelUV;
    private Texture2D tempTex;
    /// <summary>
    /// Index into drawColors. It advances on every press, so each stroke uses the next colour.
    /// </summary>
    private int indexColor = 0;
    public bool bStart = false;

    public void Start()
    {
        ResetData();
    }

    public void ResetData()
    {
        // Painting through the planes writes into these clones, so baseTex and clearTex keep their
        // own pixels. Every linked plane receives the same clone reference.
        clone_PaintTexture = (Texture2D)Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);
        if (obj_PaintPlane != null) { obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture; } //base도 하나 더 만들어줌
        if (obj_LinkPaintPlane != null) { obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture; } //base도 하나 더 만들어줌
        int i = 0;
        if (obj_LinkPaintPlanes.Length > 0)
        {
            for (i = 0; i < obj_LinkPaintPlanes.Length; i++)
                obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture; //base도 하나 더 만들어줌
        }
        // obj_ClearPlane must be assigned whenever clearTex is, since it is used here without a
        // null check.
        if (clearTex != null)
        {
            clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
            obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture; //texture복사하여 하나 더 만들어줌
            for (i = 0; i < obj_ClearPlanes.Length; i++)
                obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture; //texture복사하여 하나 더 만들어줌
        }
    }
    public void Update()
    {
        if (!bStart) return;

        if (TutorialMode)
        {
            mouse = camera.WorldToScreenPoint(DrawFinger.position);
            // Tutorial painting follows the DrawFinger transform instead of input, casting a
            // single ray with no distance limit.
            if (!Physics.Raycast(camera.ScreenPointToRay(mouse), out hit)) return;

            if (Time.timeScale == 0) return;

            tempRenderer = hit.collider.renderer;
            tempMeshCollider = hit.collider as MeshCollider;

            // textureCoord is only meaningful for MeshCollider hits. Any other collider, or a
            // renderer without a main texture, ends the frame.
            if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null) return;

            tex = (Texture2D)tempRenderer.material.mainTexture;
            pixelUV = hit.textureCoord;
            // Example: UV (0.25, 0.5) on a 512 by 256 texture gives pixel (128, 128) before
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
            int i = 0;
            mouse = Input.mousePosition;

            RaycastHit[] hits = null;
            // Collects every hit within 100 units, so objects tagged CollisionBox can be skipped
            // in favour of the surface behind them.
            hits = Physics.RaycastAll(camera.ScreenPointToRay(mouse), 100.0f);

            if (hits.Length == 0)
            {
                // With nothing under the pointer the stroke state is cleared, so the next stroke
                // starts with a single dot instead of joining the old point.
                dragStart = Vector2.zero;
                dragEnd = Vector2.zero;
                preDrag = dragEnd;
                return;
            }
            else
            {
                if (Time.timeScale == 0)
                    return;

                RaycastHit hit = new RaycastHit();
                // RaycastAll results are not sorted by distance. The loop keeps the texture and UV
                // of the last usable hit it reaches and stops at the first hit that cannot be
                // painted. If none qualifies, pixelUV keeps its previous value.
                for (i = 0; i < hits.Length; i++)
                {
                    hit = hits[i];
                    if (hit.transform.gameObject.tag == "CollisionBox")
                    {
                        continue;
                    }

                    tempRenderer = hit.collider.renderer;
                    tempMeshCollider = hit.collider as MeshCollider;

                    if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
                    {
                        break;
                    }

                    // textures[0] is overwritten with the hit texture, so textures needs at least
                    // one element. Any other non-null entries are painted at the same coordinates.
                    textures[0] = (Texture2D)tempRenderer.material.mainTexture;

                    if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32)
                    {
                        break;
                    }

                    textures[0] = (Texture2D)tempRenderer.material.mainTexture;

                    pixelUV = hit.textureCoord;
                    pixelUV.x *= textures[0].width;
                    pixelUV.y *= textures[0].height;
                }

                if (Input.GetKeyDown("t"))
                {
                    SetClearPicture(); 
                }

                // 누르면 시작
                if (Input.GetKeyDown("mouse 0"))
                {
                    dragStart.x = Mathf.Round(pixelUV.x);
                    dragStart.y = Mathf.Round(pixelUV.y);

                    // Each press advances the colour before painting. With three colours and a
                    // start at 0, the index goes 1, 2, 0, 1.
                    SelectIndexColor();
                    if (sound_Touch != null) sound_Touch.Stop();
                }
                // 누르는동안 칠하기
                else if (Input.GetKey("mouse 0"))
                {
                    dragEnd.x = Mathf.Round(pixelUV.x);
                    dragEnd.y = Mathf.Round(pixelUV.y);

                    // preDrag is the previous frame's point. When it is zero, Brush paints a dot
                    // at dragEnd.
                    for (i = 0; i < textures.Length; i++)
                        if(textures[i] != null)
                            Brush(dragEnd, preDrag, textures[i]);

                    if (sound_Touch != null)
                    {
                        // The sound and touch effect start only once the pointer has moved off the
                        // press point. The effect is placed at the first entry returned by
                        // RaycastAll.
                        if (!sound_Touch.isPlaying && dragStart != dragEnd)
                        {
                            sound_Touch.Play();
                            if (effect_Touch != null)
                                Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
                        }
                    }



                }

                // A stroke that began at pixel (0, 0) looks the same as no stroke, so it skips
                // this release handling.
                if (Input.GetKeyUp("mouse 0") && dragStart != Vector2.zero)
                {
                    dragStart = Vector2.zero;
                    dragEnd = Vector2.zero;

                    if (RefleshMode)
                    {
                      SetClearTexture();
                    }
                  
                    if (sound_Touch != null)
                        sound_Touch.Stop();
                }

                // After a release dragEnd is zero, so preDrag resets and the next stroke does not
                // connect to this one.
                preDrag = dragEnd;
            }
        }
    }

    public void SelectIndexColor()
    {
        if (indexColor >= drawColors.Length - 1) indexColor = 0;
        else indexColor++;
    }

    public void DragReset()
    {
        dragStart = Vector2.zero;
        dragEnd = Vector2.zero;
        preDrag = Vector2.zero;
    }

    /// <summary>
    /// Stores the touch or mouse position in mouse. On Android with no touches, mouse is left
    /// unchanged.
    /// </summary>
    public void DragStart()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
                mouse = Input.touches[0].position;
        }
        else
            mouse = Input.mousePosition;
    }

    public void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32) return;
        // NumSamples is static and SetClearPicture raises it to Samples32, so each paint call
        // restores AntiAlias first.
        Drawing.NumSamples = AntiAlias;
        if (p2 == (Vector2)Vector3.zero) p2 = p1;
        Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
        // Apply uploads the changed pixels to the GPU; without it the new paint would not show.
        tex.Apply();
    }

    public void BrushStart(Vector2 p1, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32) return;
        Drawing.NumSamples = AntiAlias;
        Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
        tex.Apply();
    }

    public void Eraser(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;
        if (p2 == (Vector2)Vector3.zero) p2 = p1;
        // The eraser paints white into baseTex itself, not into the working clone.
        Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
        baseTex.Apply();
    }

    public void SetClearTexture()
    {
        Debug.Log("SetClearTexture");

        if (clearTex != null)
        {
            // A new clone is made on every call, and the old one is destroyed.
            if (clone_ClearTexture != null)
                Destroy(clone_ClearTexture);
            // Any paint on the previous clear copy is discarded, and every clear plane shows
            // clearTex's original pixels again.
            clone_ClearTexture = (Texture2D)Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);

            // 색칠 판
            if (obj_ClearPlane != null)
                obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;

            for (int i = 0; i < obj_ClearPlanes.Length; i++)
                obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
        }
    }

    public void SetClearPicture()
    {
        Drawing.NumSamples = Samples.Samples32;
        // The whole painted copy and the last tutorial-hit texture are flooded with resetColor at
        // the highest sample count.
        Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
        clone_PaintTexture.Apply();
        // Update assigns tex only in tutorial mode, so outside it only the painted clone is reset
        // unless tex was set elsewhere.
        if (tex != null)
        {
            Drawing.PaintAllTexture(resetColor, eraser.hardness, tex);
            tex.Apply();
        }
    }

    private void PaintStart()
    {
        Debug.Log("Paint start!!");
        bStart = true;
    }

    private void PaintStop()
    {
        Debug.Log("Paint stop!!");
        bStart = false;
    }

    /// <summary>
    /// These setters only swap fields. ResetData has to run again for new clones to be made from
    /// them.
    /// </summary>
    private void SetBaseTexture(Texture2D _base) { baseTex = _base; }
    private void SetPaintPlane(GameObject _paintPlane) { obj_PaintPlane = _paintPlane;}


}
