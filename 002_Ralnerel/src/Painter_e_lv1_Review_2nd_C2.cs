/*
 * Stamps the brush into the texture of the object hit by this camera's ray, in the colour of the
 * group chosen by SetIndex, but only if the object belongs to that group. The game controller
 * triggers PaintBrush by message, and each stroke passes its count of newly coloured pixels to the
 * hit object's SumPaintedPixCnt.
 */
using UnityEngine;

public class Painter_e_lv1_Review_2nd_C2 : MonoBehaviour
{
  /// <summary>
  /// A wrapper that lets the inspector hold an array of arrays; group k holds the objects paintable
  /// with crayon k.
  /// </summary>
  [System.Serializable]
  public class GameObjectArray
  {
    public GameObject[] gameObjArray;
  }
  public GameObjectArray[] paintedObjs;
  public Texture2D brush;
  public Color[] brushColor;
  /// <summary>
  /// Per-channel tolerance, measured in PaintBrush, for how closely a stored pixel can match
  /// brushColor.
  /// </summary>
  private Color colorErrorOffset = new Color(0f, 0f, 0f, 0f);
  private int index;
  private int paintedPixCnt;
  private Texture2D tex;
  private Vector2 pixelUV;
  private Vector2 pixelPos;
  private Ray ray;
  private RaycastHit hit;
  private GameObject hitObj;

  private void Start()
  {

  }

  private void Update()
  {

  }

  private void PaintBrush()
  {
    if (camera != null)
    {
      ray = camera.ScreenPointToRay(Input.mousePosition);
      if (Physics.Raycast(ray, out hit))
      {

        hitObj = hit.transform.gameObject;
        for (int k = 0; k < paintedObjs[index].gameObjArray.Length; k++)
        {
          if (hitObj == paintedObjs[index].gameObjArray[k])
          {
            tex = hitObj.renderer.material.mainTexture as Texture2D;

            pixelUV = hit.textureCoord;
            // Converts UV to pixel coordinates: UV (0.5, 0.25) on a 256 by 256 texture gives (128,
            // 64).
            pixelUV.x *= tex.width;
            pixelUV.y *= tex.height;

            pixelPos = Vector2.zero;
            paintedPixCnt = 0;
            for (int i = 0; i < brush.width; i++)
            {
              for (int j = 0; j < brush.height; j++)
              {
                if (i == 0 && j == 0)
                {
                  // Once per stroke, the brush colour is written to pixel (0,0) and read back to
                  // learn how far the texture format rounds it, then the pixel is restored.
                  Color initPixel = tex.GetPixel(0, 0);
                  tex.SetPixel(0, 0, brushColor[index]);
                  colorErrorOffset = new Color(Mathf.Abs(tex.GetPixel(0, 0).r - brushColor[index].r),
                                               Mathf.Abs(tex.GetPixel(0, 0).g - brushColor[index].g),
                                               Mathf.Abs(tex.GetPixel(0, 0).b - brushColor[index].b),
                                               Mathf.Abs(tex.GetPixel(0, 0).a - brushColor[index].a));
                  tex.SetPixel(0, 0, initPixel);
                }

                // Brush pixels with alpha 0.2 or less are skipped.
                if (brush.GetPixel(i, j).a > 0.2f)
                {
                  // The stamp is centred on the hit point: with a 32-pixel brush, i from 0 to 31
                  // maps to offsets -16 to 15.
                  pixelPos = new Vector2(pixelUV.x + i - (brush.width / 2),
                                          pixelUV.y + j - (brush.height / 2));
                  if (0 <= pixelPos.x && pixelPos.x < tex.width &&
                      0 <= pixelPos.y && pixelPos.y < tex.height)
                  {
                    // Only pixels that differ from the brush colour by more than the tolerance on
                    // some channel are recoloured and counted, so going over the same area adds
                    // nothing.
                    if (Mathf.Abs(tex.GetPixel((int)pixelPos.x,
                                               (int)pixelPos.y).r -
                                      brushColor[index].r) >
                            colorErrorOffset.r ||
                        Mathf.Abs(tex.GetPixel((int)pixelPos.x,
                                               (int)pixelPos.y).g -
                                      brushColor[index].g) >
                            colorErrorOffset.g ||
                        Mathf.Abs(tex.GetPixel((int)pixelPos.x,
                                               (int)pixelPos.y).b -
                                      brushColor[index].b) >
                            colorErrorOffset.b ||
                        Mathf.Abs(tex.GetPixel((int)pixelPos.x,
                                               (int)pixelPos.y).a -
                                      brushColor[index].a) >
                            colorErrorOffset.a)
                    {
                      tex.SetPixel((int)pixelPos.x,
                           (int)pixelPos.y,
                           brushColor[index]);
                      paintedPixCnt++;
                    }
                  }
                }
              }
            }

            // Apply uploads all SetPixel changes of the stroke at once.
            tex.Apply();

            hitObj.SendMessage("SumPaintedPixCnt",
                               paintedPixCnt,
                               SendMessageOptions.RequireReceiver);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Selects the crayon group: every collider is switched off, then only group i's are re-enabled
  /// so rays can hit only those objects. i also picks brushColor[i].
  /// </summary>
  private void SetIndex(int i)
  {
    index = i;
    for (int k = 0; k < paintedObjs.Length; k++)
    {
      for (int j = 0; j < paintedObjs[k].gameObjArray.Length; j++)
      {
        paintedObjs[k].gameObjArray[j].collider.enabled = false;
      }
    }
    for (int k = 0; k < paintedObjs[index].gameObjArray.Length; k++)
    {
      paintedObjs[index].gameObjArray[k].collider.enabled = true;
    }
  }
}
