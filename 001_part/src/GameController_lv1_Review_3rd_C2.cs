/*
 * Runs a three-stage placing game in which completeStageCount selects the spade (0), star (1) or
 * heart (2) set of center points. While an object is dragged, Chk_Drag zooms in free points within
 * DISTANCEVALUE and zooms out the far ones. When a "UFO"-tagged object is released, ActionObject
 * calls Chk_Distance. If a free point is near, the object is sent there; if not, it returns to
 * base and the fail dialog shows. After its move the object calls NextStage, which compares
 * completeCount with the stage's icon count and moves to the next stage when it is reached.
 */
using UnityEngine;

[System.Serializable]
public class GameController_lv1_Review_3rd_C2 : MonoBehaviour
{
    public Touch_Controller_Multi touchController;
    public GameObject[] spadeIcon;
    public Transform[] spadeCenterPosition;
    public GameObject[] spadeSuccessIcon;
    
    public GameObject[] starIcon;
    public Transform[] starCenterPosition;
    public GameObject[] starSuccessIcon;

    public GameObject[] heartIcon;
    public Transform[] heartCenterPosition;
    public GameObject[] heartSuccessIcon;


    public GameObject[] stageStart;
    public GameObject[] stageSuccess;

    public GameObject[] dialog_Number;
    public GameObject[] dialog_Success;
    public GameObject dialog_Fail;

    public GameObject sound_Touch;

    /// <summary>
    /// World-space radius used both for the zoom highlight and for accepting a drop.
    /// </summary>
    public float DISTANCEVALUE;
    /// <summary>
    /// Current stage index; a value above 2 matches no case, so Chk_Drag does nothing and
    /// Chk_Distance returns false.
    /// </summary>
    private int completeStageCount=0;
    /// <summary>
    /// Successful drops in the current stage; it also indexes dialog_Number and is reset to 0 at
    /// each stage change.
    /// </summary>
    private int completeCount=0;
	
    public virtual void Start()
    {
 
    }
    
    public virtual void Update()
    {
    }

    public virtual void HitObject(Transform t)
    {
        // Only objects tagged "UFO" activate the touch sound object.
        if (t.gameObject.tag == "UFO")
        {
            sound_Touch.SetActive(true);
        }

    }
    
    public virtual void NULLHitObject(  )
    {
    }
    
    public virtual void TouchPositionFeedback( Vector3 v )
    {
    }
    
    public virtual void DragObject( Transform t )
    {
        Chk_Drag( t );
    }
    
    public virtual void ActionObject( Transform t )
    {

        if (t.gameObject.tag == "UFO")
        {
            if (Chk_Distance(completeStageCount, t))
            {
                // The count rises here, at drop time, so by the time the dragged object calls
                // NextStage the new total is already counted. For example, with three spade icons
                // the third drop sets it to 3 and the stage ends.
                dialog_Number[completeCount++].SetActive(true);
                // Random.Range with ints excludes the upper bound, so any success dialog index can
                // be picked.
                dialog_Success[Random.Range(0,dialog_Success.Length)].SetActive(true);

            }
            else
            {
                // No free point was close enough, so the object is sent back and the fail dialog
                // is shown.
                t.gameObject.SendMessage("GotoBasePosition");
                dialog_Fail.SetActive(true);

            }
            
        }
        
    }
    
    public virtual bool Chk_Distance( int i , Transform targetObject)
    {
        switch( i )
        {
            case 0:
                // The first point in array order that is both within range and not complete is
                // taken; an occupied near point is skipped, so another near one can still match.
                foreach( Transform t in spadeCenterPosition )
                {
                    if( Vector3.Distance( t.transform.position , targetObject.position ) > DISTANCEVALUE )
                    {continue;}
                    if( !(t.GetComponent(typeof(Dot_lv1_Review_3rd_C2)) as Dot_lv1_Review_3rd_C2 ).GetCompleteBoolean() )
                    {
                       // SendMessage runs at once, so the success point is stored before the move
                       // starts, and CompleteGotoPosition can notify it.
                       targetObject.gameObject.SendMessage( "SetSuccessPoint" , t.gameObject );
                       targetObject.gameObject.SendMessage( "GotoTargetPosition" , t.transform.position );
                       return true;
                    }
                }
                return false;
             case 1:
                foreach( Transform t in starCenterPosition )
                {
                    if( Vector3.Distance( t.transform.position , targetObject.position ) > DISTANCEVALUE )
                    {continue;}
                    if( !(t.GetComponent(typeof(Dot_lv1_Review_3rd_C2)) as Dot_lv1_Review_3rd_C2 ).GetCompleteBoolean() )
                    {
                       targetObject.gameObject.SendMessage( "SetSuccessPoint" , t.gameObject );
                       targetObject.gameObject.SendMessage( "GotoTargetPosition" , t.transform.position );
                       return true;
                    }
                }
                return false;
            case 2:
                foreach( Transform t in heartCenterPosition )
                {
                    if( Vector3.Distance( t.transform.position , targetObject.position ) > DISTANCEVALUE )
                    {continue;}
                    if( !(t.GetComponent(typeof(Dot_lv1_Review_3rd_C2)) as Dot_lv1_Review_3rd_C2 ).GetCompleteBoolean() )
                    {
                       targetObject.gameObject.SendMessage( "SetSuccessPoint" , t.gameObject );
                       targetObject.gameObject.SendMessage( "GotoTargetPosition" , t.transform.position );
                       return true;
                    }
                }
                return false;
        }
        
        return false;
    }
    
    public virtual void Chk_Drag( Transform t )
    {
        switch( completeStageCount )
        {
            case 0:
                // Every point gets a message on each drag update: far points get ZoomOut, near
                // free points get ZoomIn, and near completed points get neither.
                foreach( Transform a in spadeCenterPosition )
                {
                    if( Vector3.Distance( a.transform.position , t.transform.position ) > DISTANCEVALUE )
                    {a.SendMessage( "ZoomOut" ); continue;}
                    if( !(a.GetComponent(typeof(Dot_lv1_Review_3rd_C2)) as Dot_lv1_Review_3rd_C2 ).GetCompleteBoolean() )
                    {
                       a.SendMessage( "ZoomIn" );
                    }
                        
                }
                break;
            case 1:
                foreach( Transform a in starCenterPosition )
                {
                    if( Vector3.Distance( a.transform.position , t.transform.position ) > DISTANCEVALUE )
                    {a.SendMessage( "ZoomOut" ); continue;}
                    if( !(a.GetComponent(typeof(Dot_lv1_Review_3rd_C2)) as Dot_lv1_Review_3rd_C2 ).GetCompleteBoolean() )
                    {
                       a.SendMessage( "ZoomIn" );
                    }
                        
                }
                break;
            case 2:
                foreach( Transform a in heartCenterPosition )
                {
                    if( Vector3.Distance( a.transform.position , t.transform.position ) > DISTANCEVALUE )
                    {a.SendMessage( "ZoomOut" ); continue;}
                    if( !(a.GetComponent(typeof(Dot_lv1_Review_3rd_C2)) as Dot_lv1_Review_3rd_C2 ).GetCompleteBoolean() )
                    {
                       a.SendMessage( "ZoomIn" );
                    }
                        
                }
                break;
        }
    }
    
    public virtual void NextStage()
    {
        
        bool isStageComplete = false;
        switch( completeStageCount )
        {
            case 0:
                // The stage ends when the drop count reaches the icon array length, not the number
                // of center points.
                if( completeCount >= spadeIcon.Length )
                    isStageComplete = true;
                break;
            case 1:
                if( completeCount >= starIcon.Length )
                    isStageComplete = true;
                break;
            case 2:
                if( completeCount >= heartIcon.Length )
                    isStageComplete = true;
                break;
        }
        if( isStageComplete )
        {
            // Post-increment shows the success object of the stage just finished and then moves
            // on; for example, finishing stage 0 activates stageSuccess[0] and sets the stage to
            // 1.
            stageSuccess[completeStageCount++].SetActive(true);
            completeCount = 0;
        }  
        
    }
    
    public virtual void Main()
    {
        
    }
}
