/*
 * Lets the player grab an object tagged "UFO" with the mouse and spin it about its x axis by
 * dragging up or down. On release the object snaps to a 45-degree step and is checked against the
 * manager's quiz answers. Update drives the flow: a press raycasts and records the grab, held
 * frames turn the object, and a release calls TargetDrop, which derives shapeAnswer and hands off
 * to TargetClick and CampareAnswer. The target field is the state these methods share, so it stays
 * set until the drop has been checked.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragManager_e_lv2_Review_c3 : MonoBehaviour {

    public GameManager_e_lv2_Review_c3 gameManager;

    /// <summary>
    /// Object currently held, or null when nothing is held. A hit without the "UFO" tag is still
    /// stored here until the next release, which clears it without a drop.
    /// </summary>
    Transform target;
    /// <summary>
    /// Screen depth of the target at grab time; later mouse positions are projected at this depth,
    /// so the drag plane stays fixed.
    /// </summary>
    Vector3 targetScreenPos;
    /// <summary>
    /// Offset from the cursor's projected point to the target, so curPos equals the target position
    /// on the grab frame and nothing turns until the mouse moves.
    /// </summary>
    Vector3 targetOffset;
    static Dictionary<string, int> bou;
    Camera targetCamera;
    Ray ray;  //오브젝트 선택을 위한 ray
    RaycastHit hit; //오브젝프 선택 레이..

    //Drag
    bool onMouseDrag = true;

    /// <summary>
    /// Reference point for CamparePos: seeded with the target position on grab, then replaced with
    /// curPos after each step.
    /// </summary>
    Vector3 originPos = Vector3.zero;
    Vector3 curPos = Vector3.zero;
    public float rotateSpeed = 1f;
    float tempRotate;
    int angle;
    public int shapeAnswer;
    void Start()
    {
        // gameManager and its gameCamera must be assigned, because every raycast and projection
        // uses this camera.
        targetCamera = gameManager.gameCamera;
    }

    void Update()
    {
        Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);

        if (gameManager.b_enableClick && target == null && Input.GetMouseButtonDown(0))   //선택된 객체가 없을 때
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0f)
                {
                    return;
                }

                target = hit.transform;

                if (target.transform.gameObject.tag != "UFO")
                {
                    return;
                }
                onMouseDrag = true;
                gameManager.b_gameWait = false;

                targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
                targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                originPos = target.position;
                DragSound(onMouseDrag);
            }
        }
        else if (target && Input.GetMouseButtonUp(0))   //마우스 버튼을 뗐을 때
        {
            // A release restarts the idle countdown at its full length.
            gameManager.b_gameWait = true;
            gameManager.waitTime = gameManager.waitTouchMax;


            if (target.transform.gameObject.tag != "UFO")
            {
                onMouseDrag = false;
                DragSound(onMouseDrag);
                target = null;
                return;
            }

            // The drop runs before target is cleared because TargetClick and CampareAnswer read
            // the target field, not their argument.
            TargetDrop(target);

            onMouseDrag = false;
            DragSound(onMouseDrag);
            target = null;
        }


        if (target && onMouseDrag)   //선택된 객체가 있고, 드래그 중일때
        {
            Vector3 curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);

            curPos = targetCamera.ScreenToWorldPoint(curScreenPos) + targetOffset;
            gameManager.b_gameWait = false;
            CamparePos(originPos, curPos);
        }

    }

    void DragSound(bool dragState)
    {
        gameManager.dragSound.GetComponent<AudioSource>().loop = dragState;

        if (dragState)
        {
            gameManager.sound_intro.SendMessage("ActionStart");
        }
        else
        {
            gameManager.sound_intro.SendMessage("ResetData");
        }
    }

    /// <summary>
    /// Maps the dropped object's name to quiz slot 0 to 3. On a correct answer the object loses its
    /// "UFO" tag, so later presses can't drag it and that slot's success runs once.
    /// </summary>
    void TargetClick(Transform l_target)
    {
        switch (l_target.name)
        {
            case "rock_roulette_01":
                    if (CampareAnswer(gameManager.quizAnswer[0], shapeAnswer))
                    {
                        target.transform.gameObject.tag = "Untagged";
                        gameManager.SuccessGame(0);
                    }
                break;
            case "rock_roulette_02":
                    if (CampareAnswer(gameManager.quizAnswer[1], shapeAnswer))
                    {
                        target.transform.gameObject.tag = "Untagged";
                        gameManager.SuccessGame(1);
                    }
                break;
            case "rock_roulette_03":
                    if (CampareAnswer(gameManager.quizAnswer[2], shapeAnswer))
                    {
                        target.transform.gameObject.tag = "Untagged";
                        gameManager.SuccessGame(2);
                    }
                break;
            case "rock_roulette_04":
                    if (CampareAnswer(gameManager.quizAnswer[3], shapeAnswer))
                    {
                        target.transform.gameObject.tag = "Untagged";
                        gameManager.SuccessGame(3);
                    }
                break;
            default:
                Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                break;
        }
    }

    static float faceAngle = 45f;

    /// <summary>
    /// Code 0 needs shape 2 at any yaw. Codes 1 and 2 need shape 1 and shape 0, each with the y
    /// euler angle between 260 and 280 inclusive. Any other code fails.
    /// </summary>
    bool CampareAnswer(int gameAnswer, int shape)
    {
        if (gameAnswer == 0) //육면체
        {
            if (shape == 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (gameAnswer == 1) //원기둥
        {
            if (shape == 1)
            {
                if (target.transform.eulerAngles.y >= 260f)
                {
                    if (target.transform.eulerAngles.y <= 280)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            else
            {
                return false;
            }
        }
        else if (gameAnswer == 2) // 삼각형
        {
            if (shape == 0)
            {
                if (target.transform.eulerAngles.y >= 260f)
                {
                    if (target.transform.eulerAngles.y <= 280)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            else
            {
                return false;
            }
        }
        else
            return false;
    }

    /// <summary>
    /// Rounds the x euler angle to the nearest multiple of faceAngle. Example: x = 100 gives 2.22,
    /// which rounds to 2, so shapeAnswer is 2 and x becomes 90. Angles that round to 8 give
    /// shapeAnswer 0 with x set to 360, the same orientation as 0.
    /// </summary>
    void TargetDrop(Transform l_target)
    {
        float curAngle = target.transform.eulerAngles.x;
        float angleShape = curAngle / faceAngle;

        angleShape = Mathf.Round(angleShape);

        if (angleShape == 8)
        {
            shapeAnswer = 0;
        }
        else
        {
            shapeAnswer = (int)angleShape;
        }
        curAngle = faceAngle * angleShape;
        Vector3 curAn = new Vector3(curAngle, target.transform.eulerAngles.y, target.transform.eulerAngles.z);

        target.transform.eulerAngles = curAn;

        originPos = curPos;

        TargetClick(target);
    }

    /// <summary>
    /// The direction comes only from the vertical change, and the amount comes from frame time, not
    /// distance. Example: rotateSpeed 1 and a 0.02 s frame give 7.2 degrees. A downward or purely
    /// sideways move gives +1 and an upward move gives −1.
    /// </summary>
    void CamparePos(Vector3 origin, Vector3 cur)
    {
        if (origin != cur)
        {
            if(0f <= (origin.y - cur.y)) //시계반대방향
            {
                angle = 1;
            }
            else                      //시계방향
            {
                angle = -1;
            }
            tempRotate = rotateSpeed * angle * 360 * Time.deltaTime;

            Vector3 tRotate = new Vector3(tempRotate, 0, 0);
            target.Rotate(tRotate);
            // Each frame's direction is measured from the previous frame, not from the grab point.
            originPos = curPos;
        }
    }

}
