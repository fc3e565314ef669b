/*
 * Lets the player paint on textured meshes. It casts a ray from the pointer, or in tutorial mode
 * from the screen point of a guide transform, converts the hit's texture coordinate to pixels and
 * draws line segments into that texture through the static Drawing helper. ResetData draws on
 * copies of baseTex and clearTex, and assigns each copy to all of its linked planes, so one stroke
 * shows on every plane. Update does nothing until bStart is set. While the button is held, it
 * draws from the previous point preDrag to the current one, and a zero preDrag makes a single dab.
 * On release, the drag points are zeroed and the clear texture can be recloned.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Boo.Lang.Runtime;


[Serializable]
public class LineTool_e106
{
    public float width;

    public LineTool_e106()
    {
        width = 1;
    }
}

/// <summary>
/// Eraser uses width and hardness. SetClearPicture also reads hardness as the fill hardness.
/// </summary>
[Serializable]
public class EraserTool_e106
{
    public float width;

    public float hardness;

    public EraserTool_e106()
    {
        width = 1;
        hardness = 1;
    }
}

/// <summary>
/// Brush and BrushStart pass width and hardness to Drawing.
/// </summary>
[Serializable]
public class BrushTool_e106
{
    public float width;

    public float hardness;

    public float spacing;

    public BrushTool_e106()
    {
        width = 1;
        spacing = 10;
    }
}

[Serializable]
public class Stroke_e106
{
    public bool enabled;

    public float width;

    public Stroke_e106()
    {
        width = 1;
    }
}

[Serializable]
public class e106_w2_game1_painter : MonoBehaviour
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

    /// <summary>
    /// Drawing.NumSamples is static and shared, so each stroke method writes this value first.
    /// SetClearPicture sets it to Samples32, and that setting stays until the next stroke.
    /// </summary>
    public Samples AntiAlias = Samples.Samples4;

    public ToolPaint_e106 tool = ToolPaint_e106.Brush;

    /// <summary>
    /// indexColor indexes this array, so it must have at least one entry for any stroke to draw.
    /// </summary>
    public Color[] drawColors;

    public Color resetColor = Color.white;

    public LineTool_e106 lineTool;

    public BrushTool_e106 brush;

    public EraserTool_e106 eraser;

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
    /// Slot 0 is overwritten with the texture hit in the current frame. Every non-null slot gets
    /// the same stroke while dragging, so any extra textures set in other slots are drawn on in
    /// step with the hit one.
    /// </summary>
    public Texture2D[] textures;

    private Vector2 pixelUV;

    private Texture2D tempTex;

    private int indexColor;

    public bool bStart;

    public virtual void Start()
    {
        ResetData();
    }

    public virtual void ResetData()
    {
        // Instantiate copies the texture. Strokes change the copy and leave the baseTex asset
        // alone, and calling ResetData again starts from a fresh copy.
        clone_PaintTexture = (Texture2D)UnityEngine.Object.Instantiate(baseTex, new Vector3(0, 0, 0), Quaternion.identity);

        if (obj_PaintPlane != null)
        {
            obj_PaintPlane.renderer.material.mainTexture = clone_PaintTexture;
        }

        if (obj_LinkPaintPlane != null)
        {
            obj_LinkPaintPlane.renderer.material.mainTexture = clone_PaintTexture;
        }

        int i = 0;
        // obj_LinkPaintPlanes must be assigned, even if empty, because its Length is read before
        // the loop.
        if (obj_LinkPaintPlanes.Length != 0)
        {
            for (i = 0; i < obj_LinkPaintPlanes.Length; i++)
            {
                obj_LinkPaintPlanes[i].renderer.material.mainTexture = clone_PaintTexture;
            }
        }

        if (clearTex != null)
        {
            clone_ClearTexture = (Texture2D)UnityEngine.Object.Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);
            // When clearTex is set, obj_ClearPlane is required here, though SetClearTexture checks
            // it for null.
            obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;

            for (i = 0; i < obj_ClearPlanes.Length; i++)
            {
                obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
            }
        }
    }

    public virtual void Update()
    {
        if (bStart == false)
        {
            return;
        }

        int n;
        RaycastHit x;

        if (TutorialMode)
        {
            // Projects the guide transform into this object's camera space, so the stroke follows
            // it with no mouse input.
            mouse = (Vector2)camera.WorldToScreenPoint(DrawFinger.position);

            if (Physics.Raycast(camera.ScreenPointToRay((Vector3)mouse), out hit) == false)
            {
                return;
            }

            // While the game is paused by a zero time scale, no strokes are drawn.
            if (Time.timeScale == 0)
            {
                return;
            }

            tempRenderer = hit.collider.renderer;
            tempMeshCollider = hit.collider as MeshCollider;

            if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
            {
                return;
            }

            // Example: a UV of (0.25, 0.5) on a 512×256 texture gives pixel (128, 128).
            tex = (Texture2D)tempRenderer.material.mainTexture;
            pixelUV = hit.textureCoord;
            pixelUV.x *= tex.width;
            pixelUV.y *= tex.height;

            dragEnd.x = Mathf.Round(pixelUV.x);
            dragEnd.y = Mathf.Round(pixelUV.y);

            // Tutorial mode draws every frame a hit is found, with no button needed, and chains
            // each segment from the last one.
            Brush(dragEnd, preDrag, tex);
            preDrag = dragEnd;
        }
        else
        {
            n = 0;

            mouse = (Vector2)Input.mousePosition;

            RaycastHit[] hits = null;
            hits = Physics.RaycastAll(camera.ScreenPointToRay((Vector3)mouse), 100f);

            // Missing every collider zeroes the drag points, so the next stroke starts with a dab
            // and is not joined to an old point.
            if (hits.Length == 0)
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

                x = new RaycastHit();

                for (n = 0; n < hits.Length; n++)
                {
                    x = hits[n];
                    
                    // Objects tagged CollisionBox are skipped, so the ray can reach a paintable
                    // surface behind them.
                    if(x.transform.gameObject.tag == "CollisionBox")
                    {
                        continue;
                    }

                    tempRenderer = (Renderer)x.collider.renderer;
                    tempMeshCollider = (MeshCollider)(x.collider as MeshCollider);

                    // The loop stops at the first hit without a usable renderer, texture or mesh
                    // collider. pixelUV then keeps the value from an earlier hit or frame.
                    if (tempRenderer == null || tempRenderer.sharedMaterial == null || tempRenderer.sharedMaterial.mainTexture == null || tempMeshCollider == null)
                    {
                        break;
                    }

                    textures[0] = (Texture2D)tempRenderer.material.mainTexture;

                    // Only 32-bit RGBA or ARGB textures are accepted, which matches the format
                    // check in Brush.
                    if (textures[0].format != TextureFormat.ARGB32 && textures[0].format != TextureFormat.RGBA32)
                    {
                        break;
                    }

                    textures[0] = (Texture2D)tempRenderer.material.mainTexture;
                    pixelUV = x.textureCoord;
                    pixelUV.x *= textures[0].width;
                    pixelUV.y *= textures[0].height;
                }

                if (Input.GetKeyDown("t"))
                {
                    SetClearPicture();
                }

                // A press records where the stroke starts and moves to the next color, so each new
                // stroke uses the next entry in drawColors.
                if (Input.GetKeyDown("mouse 0"))
                {
                    dragStart.x = Mathf.Round(pixelUV.x);
                    dragStart.y = Mathf.Round(pixelUV.y);

                    SelectIndexColor();

                    if (sound_Touch != null)
                    {
                        sound_Touch.Stop();
                    }
                }
                else if (Input.GetKey("mouse 0"))
                {
                    dragEnd.x = Mathf.Round(pixelUV.x);
                    dragEnd.y = Mathf.Round(pixelUV.y);

                    int i = 0;
                    Texture2D[] texarr = textures;
                    for (i = 0; i < texarr.Length; i++)
                    {
                        if (texarr[i] != null)
                        {
                            Brush(dragEnd, preDrag, texarr[i]);
                        }
                    }

                    if (sound_Touch != null)
                    {
                        // The sound and the touch effect start only after the pointer has moved
                        // off the press point, and only when the sound is not already playing. The
                        // effect appears at the first entry of hits.
                        if (sound_Touch.isPlaying == false && dragStart != dragEnd)
                        {
                            sound_Touch.Play();

                            if (effect_Touch != null)
                            {
                                Instantiate(effect_Touch, hits[0].point, effect_Touch.rotation);
                            }
                        }
                    }
                }

                if (Input.GetKeyUp("mouse 0"))
                {
                    // A zero dragStart counts as "no stroke in progress", so release handling runs
                    // only after a press was recorded.
                    if (dragStart != Vector2.zero)
                    {
                        dragStart = Vector2.zero;
                        dragEnd = Vector2.zero;

                        if (RefleshMode)
                        {
                            SetClearTexture();
                        }

                        if (sound_Touch != null)
                        {
                            sound_Touch.Stop();
                        }
                    }

                }

                // Runs every frame that the ray hits something, so the next frame's segment starts
                // here. After a release dragEnd is zero, so the next stroke opens with a dab.
                preDrag = dragEnd;
            }
        }
    }

    public virtual void SelectIndexColor()
    {
        // Cycles through the colors. With three colors the index goes 0 → 1 → 2 → 0.
        if (indexColor >= drawColors.Length - 1)
        {
            indexColor = 0;
        }
        else
        {
            indexColor++;
        }
    }

    public virtual void DragReset()
    {
        dragStart = Vector2.zero;
        dragEnd = Vector2.zero;
        preDrag = Vector2.zero;
    }

    /// <summary>
    /// Only refreshes the stored pointer position, from the first touch on Android and from the
    /// mouse elsewhere. No ray is cast here.
    /// </summary>
    public virtual void DragStart()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                mouse = Input.touches[0].position;
            }
        }
        else
        {
            mouse = (Vector2)Input.mousePosition;
        }
    }

    public virtual void Brush(Vector2 p1, Vector2 p2, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32)
        {
            return;
        }

        Drawing.NumSamples = AntiAlias;

        // A zero second point marks the start of a stroke, so the line goes from p1 to p1 and
        // makes a single dab.
        if (p2 == (Vector2)Vector3.zero)
        {
            p2 = p1;
        }

        Drawing.PaintLine(p1, p2, brush.width, drawColors[indexColor], brush.hardness, tex);
        // Apply uploads the changed pixels. Without it the stroke would not show on screen.
        tex.Apply();
    }

    public virtual void BrushStart(Vector2 p1, Texture2D tex)
    {
        if (tex.format != TextureFormat.ARGB32 && tex.format != TextureFormat.RGBA32)
        {
            return;
        }

        Drawing.NumSamples = AntiAlias;

        Drawing.Paint(p1, brush.width, drawColors[indexColor], brush.hardness, tex);
        tex.Apply();
    }
    
    public virtual void Eraser(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;

        if (p2 == (Vector2)Vector3.zero)
        {
            p2 = p1;
        }

        // Paints white into baseTex itself, not into clone_PaintTexture, which is the texture the
        // planes show.
        Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, baseTex);
        baseTex.Apply();
    }

    public virtual void SetClearTexture()
    {
        Debug.Log("SetClearTexture");

        if (clearTex != null)
        {
            if (clone_ClearTexture != null)
            {
                // Destroys the old copy before making a new one, so textures do not pile up with
                // each release.
                UnityEngine.Object.Destroy(clone_ClearTexture);
            }

            clone_ClearTexture = (Texture2D)UnityEngine.Object.Instantiate(clearTex, new Vector3(0, 0, 0), Quaternion.identity);

            if (obj_ClearPlane != null)
            {
                obj_ClearPlane.renderer.material.mainTexture = clone_ClearTexture;
            }

            for (int i = 0; i < obj_ClearPlanes.Length; i++)
            {
                obj_ClearPlanes[i].renderer.material.mainTexture = clone_ClearTexture;
            }
        }
    }
    
    public virtual void SetClearPicture()
    {
        Drawing.NumSamples = Samples.Samples32;
        // Fills the whole painted copy with resetColor. It also fills tex, the last texture hit in
        // tutorial mode, when there is one.
        Drawing.PaintAllTexture(resetColor, eraser.hardness, clone_PaintTexture);
        clone_PaintTexture.Apply();

        if(tex != null)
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

    private void SetBrushColor(Color _color)
    {
        // Only the color slot now in use is replaced. The other entries stay as they were.
        drawColors[indexColor] = _color;
    }
    private void SetBaseTexture(Texture2D _base)
    {
        baseTex = _base;
    }

    private void SetPaintPlane(GameObject _paintPlane)
    {
        obj_PaintPlane = _paintPlane;
    }

    public virtual void Main()
    {
    }
}
