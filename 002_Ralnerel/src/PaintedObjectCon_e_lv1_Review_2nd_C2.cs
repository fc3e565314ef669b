/*
 * Tracks how much of one paintable object has been coloured and, once that passes targetPercent,
 * reports its kind to the game controller through SuccessObjPaint. Start counts the texture's
 * non-transparent pixels as the total, and the painter adds newly coloured pixels through
 * SumPaintedPixCnt.
 */
using UnityEngine;

public class PaintedObjectCon_e_lv1_Review_2nd_C2 : MonoBehaviour
{
  private Material thisMat;
  private Texture2D thisTex;
  public PaintGameCon_e_lv1_Review_2nd_C2 gameCon;
  public GameObject objAtComplete;
  public string kind;
  public float targetPercent;
  private bool[] isPaintCompletes;
  private int paintablePixCnt;
  private int paintedPixCnt;
  private int paintSuccessCnt;

  private void Start()
  {
    // The texture is cloned so painting changes this object's own copy, not the shared asset.
    renderer.material.mainTexture = Instantiate(renderer.material.mainTexture) as Texture;
    thisMat = renderer.material;
    thisTex = thisMat.mainTexture as Texture2D;

    for (int height = 0; height < thisTex.height; height++)
    {
      for (int width = 0; width < thisTex.width; width++)
      {
        if (thisTex.GetPixel(width, height).a != 0)
        {
          paintablePixCnt++;
        }

      }
    }
  }

  private void Update()
  {

  }

  private void SumPaintedPixCnt(int cnt)
  {
    paintedPixCnt += cnt;
    // The share must strictly exceed the target: 2000 paintable pixels with targetPercent 80 need
    // more than 1600 painted.
    if (targetPercent < ((float)paintedPixCnt / paintablePixCnt) * 100)
    {

      if (kind == "flower")
      {

        gameCon.gameObject.SendMessage("SuccessObjPaint", kind, SendMessageOptions.RequireReceiver);
        if (objAtComplete != null)
        {
          objAtComplete.SetActive(true);
        }

        gameObject.SetActive(false);

      }
      else if (kind == "rainbow")
      {
        gameCon.gameObject.SendMessage("SuccessObjPaint", kind, SendMessageOptions.RequireReceiver);
        if (objAtComplete != null)
        {
          objAtComplete.SetActive(true);
        }

        // Rainbow pieces stay visible but lose their collider, so rays no longer hit them and no
        // further reports follow.
        collider.enabled = false;
      }
      else
      {
        Debug.Log("Please Check kind");
      }
    }
  }

  private void SetPaintedPixCnt(int cnt)
  {
    paintedPixCnt = cnt;
  }
}
