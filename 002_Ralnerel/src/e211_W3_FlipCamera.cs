/*
 * At start, moves MaskObj to a viewport anchor on CamObj. After FlipAction, it tweens MaskObj
 * toward TargetPosition, and each frame it copies the mask's viewport position onto FlipObj as
 * seen by FlipCam. Start must run before FlipAction so the mask begins at its aligned place. The
 * isFliping flag is the only link between the tween and the per-frame follow: FlipAction sets it
 * and the tween's completion callback clears it.
 */
using UnityEngine;

public class e211_W3_FlipCamera : MonoBehaviour {







    public Camera CamObj;
    public GameObject MaskObj;
    public GameObject TargetPosition; 

    public Vector3 BasePosition = Vector3.zero;

    public Vector3 AlignViewport = Vector3.zero; 


    public float MoveTime = 0.5f;
    public string MoveEaseType = "linear";
    void Start()
    {
        Debug.Log(MaskObj.collider.bounds.size);

        // Shifts the mask's centre by half its collider width: left of the anchor when x is below
        // 0.5, right when above, and not at all at exactly 0.5. For example, width 4 with x 0
        // gives an offset of -2.
        float MarginsWidth = MaskObj.collider.bounds.size.x * 0.5f; 
        if(AlignViewport.x < 0.5f)
        {
            MarginsWidth *= -1f; 
        }
        else if(AlignViewport.x > 0.5f)
        {
            MarginsWidth *= 1f; 
        }
        else if(AlignViewport.x == 0.5f)
        {
            MarginsWidth = 0f; 
        }

        float MarginsHeight = MaskObj.collider.bounds.size.y * 0.5f;
        if (AlignViewport.y < 0.5f)
        {
            MarginsHeight *= -1f;
        }
        else if (AlignViewport.y > 0.5f)
        {
            MarginsHeight *= 1f;
        }
        else if (AlignViewport.y == 0.5f)
        {
            MarginsHeight = 0f;
        }


        // Only the depth from the current viewport position is kept, so the mask stays at the same
        // distance from the camera while x and y come from AlignViewport.
        Vector3 WorldPos = CamObj.WorldToViewportPoint(MaskObj.transform.position);
        MaskObj.transform.position = CamObj.ViewportToWorldPoint(new Vector3(AlignViewport.x, AlignViewport.y, WorldPos.z)) + new Vector3(MarginsWidth, MarginsHeight, 0f);

        BasePosition = MaskObj.transform.position;  
    }

    public Camera FlipCam;
    public GameObject FlipObj;

    private bool isFliping = false; 

    void Update()
    {
        if (isFliping == true)
        {
            Vector3 FromWorldPos = CamObj.WorldToViewportPoint(MaskObj.transform.position);
            Vector3 ToWorldPos = FlipCam.WorldToViewportPoint(FlipObj.transform.position);


            float FlipMarginsWidth = FlipObj.collider.bounds.size.x * 0.5f;

            // FlipObj takes the mask's viewport x and y but keeps its own depth from FlipCam, then
            // shifts right by half its own width.
            FlipObj.transform.position = FlipCam.ViewportToWorldPoint(new Vector3(FromWorldPos.x, FromWorldPos.y, ToWorldPos.z)) + new Vector3(FlipMarginsWidth, 0f, 0f);
        }
    }


    public void FlipAction()
    {
        isFliping = true;

        // When the tween ends, iTween calls FlipActionComplete on this object, which stops the
        // per-frame follow in Update.
        iTween.MoveTo(MaskObj, iTween.Hash("position", TargetPosition.transform.position, "time", MoveTime, "easetype", MoveEaseType, "oncomplete", "FlipActionComplete", "oncompletetarget", this.gameObject));
    }

    void FlipActionComplete()
    {
        isFliping = false; 
    }
}
