/*
 * Makes one object a tap target. A press that raycasts onto it enlarges syncedIcon by 1.3, and the
 * release shrinks it back. If both press and release land on myGameObject, SuccessStep runs and
 * hides the object so it can't be tapped again. Awake falls back to Camera.main when no camera is
 * assigned, ResetData reactivates every checkCollisionItems entry, and bStopProcess halts all
 * input handling.
 */
using UnityEngine;

[System.Serializable]
public class CbCheckItem02_S101_C0 : CbCheckItemBase
{
    public Camera cam;

    public bool bMultiMode = false;
    public GameObject[] checkCollisionItems;
    public GameObject syncedIcon;
    private int count_CheckItem = 0;

    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Remembers what the press hit, so the release can require that the same object was both
    /// pressed and released.
    /// </summary>
    GameObject hitObj;

    Transform camTransform;

    public override void Awake()
    {
        base.Awake();
        if (cam == null)
        {
            cam = Camera.main;
        }

        if (cam == null)
        {
            Debug.LogError("Can't find camera tagged MainCamera");
        }
        else
        {
            camTransform = cam.transform;
        }
    }


	public override void ResetData ()
	{
		base.ResetData ();

        count_CheckItem = 0;
        for (int i = 0; i < checkCollisionItems.Length; ++i)
        {
            checkCollisionItems[i].SetActive(true);
        }
    }


    //************************************************************************************
    //  터치 및 기타 처리
    //************************************************************************************

    public override void Update()
    {

        if (bStopProcess == true)
            return;


        // Raycasts reach at most 100 world units from the camera.
        if (Input.GetMouseButtonDown(0))
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                // While the game is paused (timeScale 0), the press is ignored after the raycast.
                if (Time.timeScale == 0)
                    return;

                hitObj = hit.transform.gameObject;
                if (hitObj == this.transform.gameObject)
                    syncedIcon.transform.localScale = Vector3.Scale(syncedIcon.transform.localScale, new Vector3(1.3f, 1.3f, 1.3f));
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            // The shrink runs before the release raycast, so the icon returns to size even if the
            // finger ends off the object.
            if (hitObj != null && hitObj == this.transform.gameObject)
                syncedIcon.transform.localScale = Vector3.Scale(syncedIcon.transform.localScale, new Vector3(1 / 1.3f, 1 / 1.3f, 1 / 1.3f));
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (Time.timeScale == 0)
                    return;

                // A tap counts only when press and release both hit this object, so dragging off
                // cancels it.
                if (hitObj == this.myGameObject && hit.transform.gameObject == this.myGameObject)
                    SuccessStep();
            }
            // Cleared so a later release without a matching press does nothing.
            hitObj = null;
        }


    }



    //************************************************************************************
    //	성공 및 실패의 결과를 처리
    //************************************************************************************
    public override void SuccessStep()
    {
        base.SuccessStep();
        this.myGameObject.SetActive(false);
    }

    public override void FailStep()
    {
        base.FailStep();
    }
}
