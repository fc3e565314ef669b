/*
 * Runs a crayon-colouring game in rounds. The player picks a crayon through ui_Cam, then drags
 * over gray flowers seen by painterCam01, or through the mask over rainbow pieces seen by
 * painterCam02, and each stroke is sent as a PaintBrush message to the matching painter. Painted
 * objects report back through SuccessObjPaint, which fades the gray sky and walks painterCam02
 * through three rainbow pieces. It plays the completion scene once successes reach the two bundle
 * sizes, five plus three. The state string moves from "select" to "draw", GameSetting sets it back
 * to "select" for each round, and CheckEnd switches to "end" after one round per crayon.
 */
using UnityEngine;

public class PaintGameCon_e_lv1_Review_2nd_C2 : MonoBehaviour
{
  public GameObject ui_ItemBack;
  public GameObject[] ui_Crayons;
  public GameObject[] crayons_Follow;

  public GameObject[] grayFlowers;
  public GameObject[] paintableRainbows;
  public GameObject[] colorRainBows;
  public GameObject graySky;
  public GameObject mask;
  public GameObject startScene;
  public GameObject[] chooseScenes;
  public GameObject[] drawingScenes;
  public GameObject[] drawingCompleteScenes;
  public GameObject[] waitScenes;
  public GameObject endScene;

  public GameObject[] crayonTouchInduceEffs;
  public GameObject[] drawInduceEffs;
  public GameObject[] drawCompleteEffs;

  public Painter_e_lv1_Review_2nd_C2 painterCam01;
  public Painter_e_lv1_Review_2nd_C2 painterCam02;
  public Transform ui_ItemBackUpPos;
  public Transform ui_ItemBackDownPos;
  public Transform[] cam01_Transforms;
  public Transform[] cam02_Transforms;
  public Transform cam02_OriginTransform;
  public AudioSource crayonChoiceSound;
  public AudioSource drawSound;
  public AudioSource drawCompleteSound;
  public Camera ui_Cam;
  /// <summary>
  /// Cleared when a round's objects are all painted and set again by GameSetting; while false,
  /// presses neither select a crayon nor paint.
  /// </summary>
  private bool isTouchEnable;
  /// <summary>
  /// Also the loop counter of the crayon search in Update; after the break it keeps the chosen
  /// crayon's position, which picks the follow crayon, scenes, effects and rainbow block for the
  /// rest of the round.
  /// </summary>
  private int index;
  private int successCount_Flower;
  private int successCount_Rainbow;
  /// <summary>
  /// A round needs these many flowers and rainbow pieces; crayon k's rainbow pieces are
  /// paintableRainbows[k*3] to [k*3+2].
  /// </summary>
  private int flowerBundleNum = 5;
  private int rainBowBundleNum = 3;
  private Ray ray;
  private RaycastHit hit;
  private GameObject hitObj;
  private GameObject selectedCrayon;
  private GameObject[] drawInduceEffClones;
  /// <summary>
  /// Rounds finished so far; the game ends when this reaches ui_Crayons.Length.
  /// </summary>
  private int loopCnt;
  /// <summary>
  /// Time of the last painting touch; float.MaxValue switches the idle timer off, so no wait scene
  /// plays before the first touch.
  /// </summary>
  private float checkTime = float.MaxValue;

  private string state;
  private void Start()
  {
    // Only one pointer is tracked, so the mouse calls below see a single touch.
    Input.multiTouchEnabled = false;
    // A transparent shader lets the alpha lowered in SuccessObjPaint actually fade the gray sky.
    graySky.renderer.material.shader = Shader.Find("Transparent/Diffuse");
    // One clone slot per effect prefab, filled and emptied by position in OnDrawInduceEff and
    // OffDrawInduceEff.
    drawInduceEffClones = new GameObject[drawInduceEffs.Length];
    GameSetting();

  }

  private void Update()
  {
    if (state == "select")
    {
      if (Input.GetMouseButtonDown(0) && isTouchEnable)
      {
        ray = ui_Cam.ScreenPointToRay(Input.mousePosition);
        // Pressing the crayon that is already selected does nothing; any other hit goes on to the
        // crayon search.
        if (Physics.Raycast(ray, out hit) &&
            selectedCrayon != hit.transform.gameObject)
        {
          StopScenes(waitScenes);
          StopScenes(chooseScenes);
          StopScenes(drawingScenes);
          StopScenes(drawingCompleteScenes);

          SetCheckTimeNow();

          // Tweens started by an earlier choice are stopped so they do not fight the new MoveTo
          // and RotateTo calls.
          if (selectedCrayon != null)
          {
            iTween.Stop(painterCam01.gameObject);
            iTween.Stop(painterCam02.gameObject);

          }

          selectedCrayon = hit.transform.gameObject;

          for (index = 0; index < ui_Crayons.Length; index++)
          {
            if (selectedCrayon == ui_Crayons[index])
            {
              crayonChoiceSound.Play();
              // The follow crayon moves under the pointer but keeps its current depth from ui_Cam,
              // so only its screen x and y change; the same formula is reused in the draw state.
              crayons_Follow[index].transform.position =
                      ui_Cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                                                         Input.mousePosition.y,
                                                        ui_Cam.WorldToScreenPoint(
                                                          crayons_Follow[index].
                                                             transform.position).z));
              crayons_Follow[index].SetActive(true);

              selectedCrayon.SetActive(false);
              for (int i = 0; i < crayonTouchInduceEffs.Length; i++)
              {
                crayonTouchInduceEffs[i].SetActive(false);
              }

              iTween.MoveTo(painterCam01.gameObject,
                            iTween.Hash("position", cam01_Transforms[index].position,
                                                    "time", 1f));
              iTween.RotateTo(painterCam01.gameObject,
                              iTween.Hash("rotation",
                                          cam01_Transforms[index].rotation.eulerAngles,
                                          "time", 1f));

              // painterCam02's oncomplete enables the crayon's first rainbow piece. For example,
              // index 2 enables paintableRainbows[6], so the piece only becomes paintable once the
              // camera has arrived.
              iTween.MoveTo(painterCam02.gameObject,
                            iTween.Hash("position", cam02_Transforms[successCount_Rainbow].position,
                                        "time", 1f,
                                        "oncomplete", "SetPaintableRainbowEnable",
                                        "oncompleteparams", index * rainBowBundleNum,
                                        "oncompletetarget", gameObject));
              iTween.RotateTo(painterCam02.gameObject,
                              iTween.Hash("rotation",
                                          cam02_Transforms[successCount_Rainbow].rotation.
                                              eulerAngles,
                                          "time", 1f));

              chooseScenes[index].SetActive(true);
              // SetIndex limits each painter's raycast targets and brush colour to this crayon.
              painterCam01.gameObject.SendMessage("SetIndex", index,
                                                  SendMessageOptions.
                                                      RequireReceiver);
              painterCam02.gameObject.SendMessage("SetIndex", index,
                                                  SendMessageOptions.
                                                      RequireReceiver);

              iTween.Stop(ui_ItemBack);
              iTween.MoveTo(ui_ItemBack,
                            iTween.Hash("position", ui_ItemBackDownPos.position,
                                        "time", 1f));

              OnDrawInduceEff();

              state = "draw";
              break;

            }
          }
        }
      }

    }
    else if (state == "draw")
    {
      if (Input.GetMouseButtonDown(0) && isTouchEnable)
      {
        // Flowers are tested through painterCam01; a hit on mask sends the same screen point
        // through painterCam02 to test the rainbow pieces instead.
        ray = painterCam01.camera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
          hitObj = hit.transform.gameObject;
          if (hitObj != mask)
          {
            for (int i = 0; i < grayFlowers.Length; i++)
            {
              if (hitObj == grayFlowers[i])
              {
                crayons_Follow[index].transform.position =
                      ui_Cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                                                         Input.mousePosition.y,
                                                        ui_Cam.WorldToScreenPoint(
                                                          crayons_Follow[index].
                                                             transform.position).z));

                // A fresh press always restarts the drawing scene: any running scene is ended
                // first, then this crayon's drawing scene is activated.
                StopScenes(waitScenes);
                StopScenes(chooseScenes);
                StopScenes(drawingScenes);
                StopScenes(drawingCompleteScenes);

                SetCheckTimeNow();

                drawingScenes[index].SetActive(true);

                painterCam01.gameObject.SendMessage("PaintBrush",
                                                    SendMessageOptions.
                                                        RequireReceiver);
                break;

              }
            }
          }
          else
          {
            ray = painterCam02.camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
              hitObj = hit.transform.gameObject;
              for (int i = 0; i < paintableRainbows.Length; i++)
              {
                if (hitObj == paintableRainbows[i])
                {
                  crayons_Follow[index].transform.position =
                      ui_Cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                                                         Input.mousePosition.y,
                                                        ui_Cam.WorldToScreenPoint(
                                                          crayons_Follow[index].
                                                             transform.position).z));

                  StopScenes(waitScenes);
                  StopScenes(chooseScenes);
                  StopScenes(drawingScenes);
                  StopScenes(drawingCompleteScenes);

                  SetCheckTimeNow();

                  drawingScenes[index].SetActive(true);

                  painterCam02.gameObject.SendMessage("PaintBrush",
                                                      SendMessageOptions.
                                                          RequireReceiver);
                  break;

                }
              }
            }
          }
        }
      }
      else if (Input.GetMouseButton(0))
      {
        // While the button is held, the follow crayon tracks the pointer even with touch disabled;
        // painting below still needs isTouchEnable.
        crayons_Follow[index].transform.position =
                      ui_Cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
                                                         Input.mousePosition.y,
                                                        ui_Cam.WorldToScreenPoint(
                                                          crayons_Follow[index].
                                                             transform.position).z));

        if (isTouchEnable)
        {
          // Hint effects are removed while dragging and recreated on release.
          OffDrawInduceEff();
          ray = painterCam01.camera.ScreenPointToRay(Input.mousePosition);
          if (Physics.Raycast(ray, out hit))
          {
            hitObj = hit.transform.gameObject;
            if (hitObj != mask)
            {
              for (int i = 0; i < grayFlowers.Length; i++)
              {
                if (hitObj == grayFlowers[i])
                {
                  // The draw sound is started only when it is not already playing, so holding does
                  // not restart it each frame.
                  if (!drawSound.isPlaying)
                  {
                    drawSound.Play();
                  }

                  // Unlike a fresh press, a drag leaves a running drawing scene alone and only
                  // starts one when none is active.
                  StopScenes(waitScenes);
                  StopScenes(chooseScenes);
                  StopScenes(drawingCompleteScenes);

                  if (!CheckPlayInScenes(drawingScenes))
                  {
                    drawingScenes[index].SetActive(true);
                  }
                  SetCheckTimeNow();

                  painterCam01.gameObject.SendMessage("PaintBrush",
                                                      SendMessageOptions.
                                                          RequireReceiver);
                  break;
                }
              }
            }
            else
            {
              ray = painterCam02.camera.ScreenPointToRay(Input.mousePosition);
              if (Physics.Raycast(ray, out hit))
              {
                hitObj = hit.transform.gameObject;
                for (int i = 0; i < paintableRainbows.Length; i++)
                {
                  if (hitObj == paintableRainbows[i])
                  {
                    if (!drawSound.isPlaying)
                    {
                      drawSound.Play();
                    }

                    StopScenes(waitScenes);
                    StopScenes(chooseScenes);
                    StopScenes(drawingCompleteScenes);

                    if (!CheckPlayInScenes(drawingScenes))
                    {
                      drawingScenes[index].SetActive(true);
                    }
                    SetCheckTimeNow();

                    painterCam02.gameObject.SendMessage("PaintBrush",
                                                        SendMessageOptions.
                                                            RequireReceiver);
                    break;
                  }
                }
              }
            }
          }
        }
      }
      else if (Input.GetMouseButtonUp(0) && isTouchEnable)
      {
        OnDrawInduceEff();
      }
    }
    // Checked every frame, whatever the state.
    PlayWaitScene();
  }

  private void PlayWaitScene()
  {
    // Fires ten seconds after the last painting touch: with checkTime 42 it fires once Time.time
    // passes 52. It then resets to float.MaxValue, so it fires once per idle spell.
    if (checkTime + 10f < Time.time)
    {
      waitScenes[Random.Range(0, waitScenes.Length)].SetActive(true);
      SetCheckTimeFloatMax();
    }
  }
  /// <summary>
  /// Ends only the first active scene in the array: each step actor's audio is stopped, then the
  /// scene gets EndCutscene. Every active scene needs a CutsceneMgr.
  /// </summary>
  private void StopScenes(GameObject[] scenes)
  {
    for (int i = 0; i < scenes.Length; i++)
    {
      if (scenes[i].activeSelf)
      {
        foreach (var step in scenes[i].GetComponent<CutsceneMgr>().steps)
        {
          step.actor.audio.Stop();
        }

        scenes[i].SendMessage("EndCutscene", SendMessageOptions.RequireReceiver);
        break;
      }
    }
  }

  /// <summary>
  /// Returns true if any scene in the array is active.
  /// </summary>
  private bool CheckPlayInScenes(GameObject[] scenes)
  {
    for (int i = 0; i < scenes.Length; i++)
    {
      if (scenes[i].activeSelf)
      {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// Painted objects call this by SendMessage with kind "flower" or "rainbow"; any other kind still
  /// fades the sky and plays the sound but counts nothing.
  /// </summary>
  private void SuccessObjPaint(string kind)
  {
    drawSound.Stop();
    drawCompleteSound.Play();

    // Each success lowers the sky's alpha by one share of all paintable objects. With 6 rainbow
    // pieces and 10 flowers the share is 1/16 = 0.0625.
    graySky.renderer.material.color = new Color(graySky.renderer.material.color.r,
                                                graySky.renderer.material.color.g,
                                                graySky.renderer.material.color.b,
                                                graySky.renderer.material.color.a -
                                                     (1f /
                                                      (paintableRainbows.Length +
                                                       grayFlowers.Length)));
    if (kind == "flower")
    {
      successCount_Flower++;
    }
    else if (kind == "rainbow")
    {
      successCount_Rainbow++;
      // For pieces one and two of the block, the camera moves to the next view and enables piece
      // index*3 + count on arrival. For example, index 1 after the first rainbow enables
      // paintableRainbows[4].
      if (successCount_Rainbow < rainBowBundleNum)
      {
        iTween.MoveTo(painterCam02.gameObject,
                      iTween.Hash("position", cam02_Transforms[successCount_Rainbow].position,
                                  "time", 1f,
                                  "oncomplete", "SetPaintableRainbowEnable",
                                  "oncompleteparams",
                                      index * rainBowBundleNum + successCount_Rainbow,
                                  "oncompletetarget", gameObject));
        iTween.RotateTo(painterCam02.gameObject,
                        iTween.Hash("rotation",
                                    cam02_Transforms[successCount_Rainbow].rotation.
                                        eulerAngles,
                                    "time", 1f));
      }
      else
      {
        // After the third piece the full coloured rainbow is shown and painterCam02 returns to its
        // origin view.
        colorRainBows[index].SetActive(true);

        iTween.MoveTo(painterCam02.gameObject,
                      iTween.Hash("position", cam02_OriginTransform.position,
                                  "time", 1f));
        iTween.RotateTo(painterCam02.gameObject,
                        iTween.Hash("rotation",
                                    cam02_OriginTransform.rotation.eulerAngles,
                                    "time", 1f));
      }
    }

    // Hides the crayon's three paintable pieces once the full rainbow replaces them.
    if (rainBowBundleNum == successCount_Rainbow)
    {
      for (int i = index * rainBowBundleNum;
          i < (index * rainBowBundleNum) + rainBowBundleNum;
          i++)
      {
        paintableRainbows[i].SetActive(false);
      }
    }

    // Round complete: the follow crayon is hidden, touch is disabled, hint clones are removed, and
    // the completion effect and scene start.
    if (rainBowBundleNum + flowerBundleNum == successCount_Flower + successCount_Rainbow)
    {
      StopScenes(waitScenes);
      StopScenes(chooseScenes);
      StopScenes(drawingScenes);
      StopScenes(drawingCompleteScenes);
      crayons_Follow[index].SetActive(false);
      SetTouchDisable();

      OffDrawInduceEff();
      drawCompleteEffs[index].SetActive(true);
      drawingCompleteScenes[index].SetActive(true);

    }
    else
    {
      CheckEnd();

    }
  }

  /// <summary>
  /// Acts only when the round's successes add up to five plus three. It then counts the round and
  /// either ends the game or starts the next round.
  /// </summary>
  private void CheckEnd()
  {
    if (rainBowBundleNum + flowerBundleNum == successCount_Flower + successCount_Rainbow)
    {
      loopCnt++;
      if (loopCnt == ui_Crayons.Length)
      {
        state = "end";
        endScene.SetActive(true);
        // Deactivating this object also stops its Update.
        gameObject.SetActive(false);
      }
      else
      {
        GameSetting();
      }
    }
  }

  /// <summary>
  /// Prepares a round: zeroes both counters, raises the item tray, plays the start scene,
  /// re-enables touch and returns to "select".
  /// </summary>
  private void GameSetting()
  {
    successCount_Flower = 0;
    successCount_Rainbow = 0;
    iTween.MoveTo(ui_ItemBack,
                  iTween.Hash("position", ui_ItemBackUpPos.position, "time", 1f));
    startScene.SetActive(true);
    // Hints show only on crayons still visible; a crayon chosen earlier was hidden on selection,
    // so it gets none. ui_Crayons needs at least as many entries as crayonTouchInduceEffs.
    for (int i = 0; i < crayonTouchInduceEffs.Length; i++)
    {
      if (ui_Crayons[i].activeSelf)
      {
        crayonTouchInduceEffs[i].SetActive(true);
      }
      else
      {
        crayonTouchInduceEffs[i].SetActive(false);
      }
    }
    SetTouchEnable();

    state = "select";
  }

  /// <summary>
  /// Called by iTween as the oncomplete of painterCam02's move, with the piece index as
  /// oncompleteparams.
  /// </summary>
  private void SetPaintableRainbowEnable(int i)
  {
    paintableRainbows[i].SetActive(true);
  }

  /// <summary>
  /// A clone is made only for an empty slot, so repeated calls do not stack copies. After
  /// OffDrawInduceEff destroys a clone, the slot compares equal to null and the next call recreates
  /// it.
  /// </summary>
  private void OnDrawInduceEff()
  {
    for (int i = 0; i < drawInduceEffClones.Length; i++)
    {
      if (drawInduceEffClones[i] == null)
      {
        drawInduceEffClones[i] = Instantiate(drawInduceEffs[i],
                                             drawInduceEffs[i].transform.position,
                                             drawInduceEffs[i].transform.rotation) as GameObject;
        drawInduceEffClones[i].SetActive(true);
      }
    }
  }

  private void OffDrawInduceEff()
  {
    for (int i = 0; i < drawInduceEffClones.Length; i++)
    {
      if (drawInduceEffClones[i] != null)
      {
        Destroy(drawInduceEffClones[i]);
      }
    }
  }

  private void SetTouchEnable()
  {
    isTouchEnable = true;
  }

  private void SetTouchDisable()
  {
    isTouchEnable = false;
  }

  private void SetCheckTimeNow()
  {
    checkTime = Time.time;
  }

  private void SetCheckTimeFloatMax()
  {
    checkTime = float.MaxValue;
  }
}
