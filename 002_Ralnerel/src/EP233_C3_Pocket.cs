/*
 * Controls one seed pocket that follows the player's drag and tilts as it nears a target. Update
 * aims RotateObj at LookTargetObject whenever it moves, and it adds a z tilt that grows as
 * RotateObj approaches DistancObj. SeedingAction adds up time over the planting area and reports
 * success once the total reaches ClearTime. StopSeedingAction straightens the pocket, and
 * ComeBackBase then slides it back to BasePoint. When that move ends, the pocket restores its UI
 * button and deactivates RotateObj.
 */
using UnityEngine;

public class EP233_C3_Pocket : MonoBehaviour {

    public GameObject GameManager;
    public GameObject RotateObj;
    public GameObject UIPocketObj;
    public GameObject LookTargetObject;
    public bool isComplete;
    public GameObject BasePoint;
    public GameObject PositionObj;
    public GameObject DistancObj;
    /// <summary>
    /// Half the starting local-z gap between DistancObj and RotateObj; the tilt begins only within
    /// this range.
    /// </summary>
    private float fDistance;
    public bool isSeeding;
    public GameObject Eff_SeedingOrigin;
    private GameObject Eff_Seeding;
    public GameObject DialogManager;
    public bool isClear;
    public float CheckClearTime;
    public float MoveSpeed = 1.0f;
    public string MoveEaseType = "easeInQuad";
    /// <summary>
    /// The largest z tilt, in degrees, reached when the pocket sits right at DistancObj's depth.
    /// </summary>
    public float SeedingLocalAngelZ = 100.0f;
    public GameObject Eff_TouchOrigin;
    public GameObject Eff_Touch;
    public GameObject Eff_DragOrigin;
    public GameObject Eff_Drag;
    /// <summary>
    /// World position of RotateObj in the previous frame; aiming is recomputed only after it
    /// changes.
    /// </summary>
    public Vector3 LastPoint = Vector3.zero;
    public float SeedingTime = 1.0f;
    public float EndRotateTime = 0.5f;
    public float ClearTime = 4.0f;

    private void OnEnable()
    {
        // Each enable makes fresh clones of the drag and touch effects and parents them to
        // RotateObj, so they follow the pocket.
        if (Eff_DragOrigin != null)
        {
            Eff_Drag = null;
            Eff_Drag = Instantiate(Eff_DragOrigin, Eff_DragOrigin.transform.position, Eff_DragOrigin.transform.rotation) as GameObject;
            Eff_Drag.transform.parent = RotateObj.transform;
            Eff_Drag.SetActive(true);
        }

        if (Eff_TouchOrigin != null)
        {
            Eff_Touch = null;
            Eff_Touch = Instantiate(Eff_TouchOrigin, Eff_TouchOrigin.transform.position, Eff_TouchOrigin.transform.rotation) as GameObject;
            Eff_Touch.transform.parent = RotateObj.transform;
            Eff_Touch.SetActive(true);
        }
    }

    private void OnDisable()
    {
        // Only the drag effect clone is deactivated and released here.
        if (Eff_DragOrigin != null)
        {
            Eff_Drag.SetActive(false);
            Eff_Drag = null;
        }
    }

    // Use this for initialization
    void Start () {
        fDistance = Mathf.Abs(DistancObj.transform.localPosition.z - RotateObj.transform.localPosition.z) *0.5f;
    }
	
	// Update is called once per frame
	void Update () {


        //Rotate Action
        if (RotateObj.transform.position != LastPoint && !isClear)
        {//move

            // Aiming runs only while the pocket moves and before it is cleared; a pocket at rest
            // keeps its last rotation.
            if (LookTargetObject != null)
            {
                // Copying the world position gives PositionObj the pocket's location as a local z
                // that can be compared with DistancObj's local z.
                PositionObj.transform.position = RotateObj.transform.position;
                float fdiff_Dis = Mathf.Abs(DistancObj.transform.localPosition.z - PositionObj.transform.localPosition.z);
                float fPercent = 0.0f;
                // Example: with fDistance 2 and a gap of 0.5, fPercent is 1 - 0.25 = 0.75, so the
                // tilt is 75 degrees at the default angle. Outside the range, or after completion,
                // the tilt is 0.
                if (fdiff_Dis <= fDistance && !isComplete)
                {
                    fPercent = 1.0f -(fdiff_Dis/ fDistance);
                    if (fPercent <= 0.0f)
                    {
                        fPercent = 0.0f;
                    }
                }
                else
                {
                    fPercent = 0.0f;
                }

                Vector3 origin = RotateObj.transform.localPosition;
                Vector3 target = LookTargetObject.transform.localPosition;
                // dx, dy and dz hold the x, z and y gaps to the target.
                float dy = target.z - origin.z;
                float dx = target.x - origin.x;
                float dz = target.y - origin.y;
                // Converts the horizontal heading from radians to degrees in the range -180..180.
                float nRadXZ = (Mathf.Atan2(dx, dy) * 180.0f) / Mathf.PI;
                float nRadYZ = (Mathf.Atan2(dz, dy) * 180.0f) / Mathf.PI;
                int infiniteCheck = 100;
                // Atan2 gives -180..180, so at most one 360 is added. For example, -90 becomes
                // 270, and the in-range branch then breaks out of the loop.
                while (nRadXZ < 0.0f || nRadXZ > 360.0f || infiniteCheck > 0)
                {
                    infiniteCheck--;
                    if (nRadXZ < 0.0f)
                    {
                        nRadXZ += 360.0f;
                    }
                    else if (nRadXZ > 360.0f)
                    {
                        nRadXZ -= 360.0f;
                    }
                    else
                    {
                        break;
                    }
                }

                int infiniteCheck2 = 100;
                while (nRadYZ < 0.0f || nRadYZ > 360.0f || infiniteCheck2 > 0)
                {
                    infiniteCheck2--;
                    if (nRadYZ < 0.0f)
                    {
                        nRadYZ += 360.0f;
                    }
                    else if (nRadYZ > 360.0f)
                    {
                        nRadYZ -= 360.0f;
                    }
                    else
                    {
                        break;
                    }
                }

                // Pitch comes from the vertical angle plus 180, yaw from the horizontal heading,
                // and roll from the proximity tilt.
                RotateObj.transform.localRotation = Quaternion.Euler((nRadYZ + 180)
                    , nRadXZ, SeedingLocalAngelZ * fPercent);
            }
            LastPoint = RotateObj.transform.position;
        }


    }

    /// <summary>
    /// Clears the seeding flags and the accumulated time so the next attempt starts from zero. It
    /// is called only after a clear, so a failed attempt keeps its time.
    /// </summary>
    public void ResetPocket()
    {
        isComplete = false;
        isSeeding = false;
        isClear = false;
        CheckClearTime = 0.0f;
    }

    public void ComeBackBase()
    {
        // iTween moves RotateObj at MoveSpeed toward BasePoint and then calls ComeBackBaseComplete
        // on this object.
        iTween.MoveTo(RotateObj, iTween.Hash("position", BasePoint.transform.position, "speed", MoveSpeed, "easetype", MoveEaseType, "oncomplete", "ComeBackBaseComplete", "oncompletetarget", gameObject));
    }

    private void ComeBackBaseComplete()
    {
        if (Eff_Seeding != null)
        {
            Eff_Seeding.SetActive(false);
            Eff_Seeding = null;
        }
        isComplete = false;
        UIPocketObj.SetActive(true);
        // A cleared pocket stops pulsing its UI button. Otherwise the button pulses again so the
        // player can pick it once more.
        if (isClear)
        {
            ResetPocket();
            UIPocketObj.SendMessage("StopScale", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            UIPocketObj.SendMessage("StartScale", SendMessageOptions.DontRequireReceiver);
        }
        // Hiding RotateObj ends the pocket's visible turn until it is enabled again.
        RotateObj.SetActive(false);
    }

    public void SeedingAction()
    {
        // Called once per drag frame over the planting area. With ClearTime 4, success comes after
        // about 4 seconds of such frames in total.
        CheckClearTime += Time.deltaTime;
        if (CheckClearTime >= ClearTime && !isClear)
        {
            isClear = true;
            DialogManager.SendMessage("Play_CS_Success", SendMessageOptions.DontRequireReceiver);
            StopSeedingAction();
        }
        else
        {
            // The effect is created only on the first frame of seeding. Until ComeBackBaseComplete
            // clears Eff_Seeding, later frames only add time.
            if (Eff_SeedingOrigin != null && Eff_Seeding == null)
            {
                if (GameManager != null)
                {
                    GameManager.SendMessage("HideUIPocket", SendMessageOptions.DontRequireReceiver);
                }
                isSeeding = true;

                Eff_Seeding = null;
                Eff_Seeding = Instantiate(Eff_SeedingOrigin, Eff_SeedingOrigin.transform.position, Eff_SeedingOrigin.transform.rotation) as GameObject;
                Eff_Seeding.transform.parent = RotateObj.transform;
                Eff_Seeding.SetActive(true);
            }

        }
    }

    public void StopSeedingAction()
    {

        // If seeding was under way, the pocket first turns back to zero roll and then returns.
        // Otherwise it goes straight back to base.
        if (isSeeding)
        {
            isSeeding = false;
            // Setting isComplete drops the proximity tilt to zero in Update while the pocket moves
            // away.
            isComplete = true;
            if (Eff_Seeding != null)
            {
                // Moving the effect to RotateObj's parent stops it from following the pocket as it
                // flies back.
                Eff_Seeding.transform.parent = RotateObj.transform.parent;
            }
            iTween.RotateTo(RotateObj, iTween.Hash("z", 0.0f, "time", EndRotateTime, "easetype", MoveEaseType, "oncomplete",
                    "StopSeedingActionComplete", "oncompletetarget", gameObject));
        }
        else
        {
            ComeBackBase();
        }
    }

    private void StopSeedingActionComplete()
    {
        ComeBackBase();
    }
}
