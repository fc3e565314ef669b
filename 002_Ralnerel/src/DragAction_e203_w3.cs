/*
 * Lets the player drag one shape piece onto a target and reports the result to
 * GameController_e203_w3. Awake reads the shape type from the first '_'-separated part of
 * enableObject's name and derives the drag depth and shape index from it. Each frame, CheckInput
 * starts a drag when a press lands on enableObject and ends it on release. MoveObject then makes
 * the piece follow the pointer and toggles the controller's target-zone highlight. A release on a
 * TargetPoint of the same shape swaps in disableObject and checkObject; any other release returns
 * the piece to its starting spot.
 */
using UnityEngine;

public class DragAction_e203_w3 : MonoBehaviour
{
    public  Camera cam;
    public GameController_e203_w3 GameController;
    public  GameObject enableObject;
    public  GameObject disableObject;
    public  GameObject checkObject;
    public  GameObject hitObject;
	public AudioSource soundClick;
	public AudioSource soundFindCheck;
	public AudioSource soundBkFail;
    public  string shapeName = string.Empty;
    float scaleSize = 0.3f;
    float scaleSize2 = 0.4f;
    public  bool isLarger = true;
    public  bool isLarger_TargetPoint = true;

    RaycastHit hit;

    //test 
    Vector3 originPos = Vector3.zero;
    public bool isTargetPoint = false;
    float dragPosZ;
    bool isMove;
    /// <summary>
    /// Shape numbering used here and in selectShapeIndex: circle 0, triangle 1, square 2.
    /// </summary>
    int shapeIndex;
    /// <summary>
    /// Shape of the last TargetPoint hovered; it is kept after the pointer leaves the target and is
    /// sent with the "off" calls to IsTargetZon.
    /// </summary>
    int selectShapeIndex;

    Vector3 shapeOriginalScale = Vector3.zero;

    // Use this for initialization
    void Awake()
    {
        originPos = enableObject.transform.localPosition;

        //object.name から shape の種類を判別
        string[] split_string = enableObject.name.Split('_');
        shapeName = split_string[0];

        switch (shapeName)
        {
            case "circle":
                // Circle and triangle are dragged at 0.5 less z than their rest position; square
                // stays at its own depth.
                dragPosZ = enableObject.transform.position.z - 0.5f;
                shapeIndex = 0;
                break;
            case "square":
                dragPosZ = enableObject.transform.position.z;
                shapeIndex = 2;
                break;
            case "triangle":
                dragPosZ = enableObject.transform.position.z - 0.5f;
                shapeIndex = 1;
                break;
        }

        shapeOriginalScale = enableObject.transform.localScale;

    }

    void Start()
    {
        isLarger = true;
        isLarger_TargetPoint = true;
        isTargetPoint = false;
        isMove = false;
    }

    // Update is called once per frame
    void Update()
    {
        CheckInput();

        this.MoveObject();

    }

    /// <summary>
    /// The parameter hides the field of the same name. Growing multiplies the current scale by 1.4,
    /// while shrinking restores the scale saved in Awake instead of dividing, so the size cannot
    /// drift.
    /// </summary>
    void CheckActiveItem(bool isLarger)
    {
        if (isLarger)//==>isDrag
        {
            enableObject.transform.localScale *= 1.4f;
        }
        else
        {
            enableObject.transform.localScale = shapeOriginalScale;
        }
    }

    void CheckInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // While time scale is 0, a press is ignored even if it hits the piece.
                if (Time.timeScale == 0.0f)
                {
                    return;
                }

                if (hit.transform.gameObject == this.enableObject)
                {
                    isMove = true;

					this.GameController.DeActiveEffHand ();
					soundClick.Play ();

					CheckActiveItem(true);

                    Debug.Log("CheckButtonDown :: " + enableObject.name);
                }
            }
        }
        // Release is handled only for a drag this component started. Whatever was hit, it restores
        // the scale, ends the drag and turns the target highlight off.
        if (isMove && Input.GetMouseButtonUp(0))
        {
            // Release and hover rays use Camera.main, whereas the press ray uses cam.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            //ドラッグ終了
            if (Physics.Raycast(ray, out hit))
            {
                ActionEnd(hit);
            }
            else
            {
                Debug.Log("CheckButtonUp :: NoHit");
                ResetPos(true);
            }
            CheckActiveItem(false);

            isMove = false;
            this.GameController.IsTargetZon(false, selectShapeIndex);
        }
    }

    void MoveObject()
    {
        if (isMove)
        {
            Vector3 mousePos = Input.mousePosition;
            // ScreenToWorldPoint takes z as distance from the camera, so dragPosZ minus the
            // camera's z puts the point at depth dragPosZ for a camera looking along +z. For
            // example, dragPosZ 5 with the camera at z -10 gives 15.
            Vector3 targetPos = cam.ScreenToWorldPoint(
                                    new Vector3(
                                            mousePos.x,
                                            mousePos.y,
                                            dragPosZ - (cam.transform.position.z)
                                            )
                                    );

            //調整
            switch (shapeName)
            {
                // Fixed per-shape offsets shift the piece below the pointer (square also to the
                // left), and z is pinned to dragPosZ.
                case "circle":
                    targetPos.y -= 2f;
                    targetPos.z = dragPosZ;
                    break;
                case "square":
                    targetPos.x -= 1.3f;
                    targetPos.y -= 4.5f;
                    targetPos.z = dragPosZ;
                    break;
                case "triangle":
                    targetPos.y -= 2f;
                    targetPos.z = dragPosZ;
                    break;
            }

            enableObject.transform.position = targetPos;

            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                // A hit on an object that is not a TargetPoint leaves the highlight as it was;
                // only a ray that hits nothing turns it off.
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform.gameObject.CompareTag("TargetPoint"))
                    {
                        string[] split_string = hit.transform.gameObject.name.Split('_');
                        switch (split_string[0])
                        {
                            case "circle":
                                selectShapeIndex = 0;
                                break;
                            case "square":
                                selectShapeIndex = 2;
                                break;
                            case "triangle":
						selectShapeIndex = 1;
                                break;
                        }

                        this.GameController.IsTargetZon(true, selectShapeIndex);
                    }
                }
                else
                {
                    this.GameController.IsTargetZon(false, selectShapeIndex);
                }
            }
        }
    }


    void ActionEnd(RaycastHit hit)
    {
        // The target's shape is the first '_'-separated part of its name, which IsSameShape
        // compares with shapeName from Awake.
        if (hit.transform.gameObject.CompareTag("TargetPoint"))
        {
            Debug.Log("DragAction :: ActionEnd : TargetPoint TargetName =" + hit.transform.gameObject.name);

            string[] split_string = hit.transform.gameObject.name.Split('_');

            IsSameShape(split_string[0], hit.transform.gameObject);
        }
        else
        {
            Debug.Log("DragAction :: ActionEnd : TargetPoint is NULL other=" + hit.transform.name);

            hitObject = hit.transform.gameObject;

            ResetPos(true);
        }
    }

    /// <summary>
    /// The controller learns the outcome either way, along with this piece's shapeIndex; only a
    /// match hides the piece.
    /// </summary>
    void IsSameShape(string hitShapeName, GameObject hitTarget)
    {
        if (hitShapeName == shapeName)
        {
            this.GameController.ActionStart(hitTarget, this.shapeIndex,true);
            ResetPos(false);
        }
        else
        {
            this.GameController.ActionStart(hitTarget, this.shapeIndex, false);
            ResetPos(true);
        }
    }


    /// <summary>
    /// true plays the failure sound and snaps the piece back. false also snaps it back, but then
    /// hides it, shows disableObject and checkObject, and plays the found sound.
    /// </summary>
    void ResetPos(bool isActive)
    {
        if (isActive)
        {
			soundBkFail.Play ();
            enableObject.transform.localPosition = originPos;
        }
        else
        {
            enableObject.transform.localPosition = originPos;
            enableObject.SetActive(false);
            disableObject.SetActive(true);
            checkObject.SetActive(true);
			soundFindCheck.Play ();
        }
    }


}
