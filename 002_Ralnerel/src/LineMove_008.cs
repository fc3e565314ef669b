/*
 * Moves a single object for the line scene. While isProcessBlock is false, Update pushes it along
 * local z for MOVE_COUNT_MAX frames and back for the same number, over and over. The controller
 * calls MoveOriginalPos, which stops that motion and any iTweens, then tweens the rotation back to
 * the angle captured in Start and the position to a given point or the start position. When the
 * move tween finishes, MoveEnd hides the first child.
 */
using UnityEngine;

public class LineMove_008 : MonoBehaviour {
    public enum DotAxis
    {
        x,y,z
    }

    /// <summary>
    /// Frame counter that runs from 0 to 2 × MOVE_COUNT_MAX − 1. The first half moves forward, the
    /// second half moves back.
    /// </summary>
    private int moveCount;
    public DotAxis dotAxis = DotAxis.y;
    
    public float MOVE_VALUE = 3f;
    public int MOVE_COUNT_MAX = 50;
    
    /// <summary>
    /// Starts true, so the object stays still until a controller clears it.
    /// </summary>
    public bool isProcessBlock = true;
    public float turnAngleValue = 15f;
    public bool isTrunRight;

    private float moveGap;
    protected Vector3 orgPos;
    protected Vector3 movePos;

    protected Vector3 orgAngle;
    protected Vector3 moveAngle;
    protected float moveAngleValue;


    /////////////////////////////////////////////////////

    void Start () {
        // orgPos is in world space and is the target of the no-argument MoveOriginalPos. movePos
        // is local, because Move assigns it to localPosition.
        orgPos = transform.position;
        movePos = transform.localPosition;

        orgAngle = transform.rotation.eulerAngles;
        moveAngle = transform.rotation.eulerAngles;

        moveCount = 0;

        // Range(0, 2) returns 0 or 1, so each direction has an even chance.
        if(UnityEngine.Random.Range(0, 2) == 0) {
            isTrunRight = true;
        }
        else {
            isTrunRight = false;
        }
    }

    /////////////////////////////////////////////////////

    void Update () {

        if(isProcessBlock) return;
        Move();
    }

    void Move()
    {
        // The step scales with smoothDeltaTime, but each leg is counted in frames. For example, 3
        // units/s over 50 frames at 60 fps is about 0.83 s, or roughly 2.5 units, and the distance
        // changes with frame rate.
        moveGap = MOVE_VALUE * Time.smoothDeltaTime;

        if(moveCount < MOVE_COUNT_MAX)
            movePos.z += moveGap;
        else if(moveCount >= MOVE_COUNT_MAX && moveCount < MOVE_COUNT_MAX * 2)
            movePos.z -= moveGap;

        transform.localPosition = movePos;
        
        // Wraps to 0 after 100 frames at the default MOVE_COUNT_MAX, so the cycle repeats.
        if((++moveCount) == MOVE_COUNT_MAX *2)
            moveCount = 0;
    }


    /// <summary>
    /// Steps the chosen axis by turnAngleValue. isTrunRight decides the sign, and the result is
    /// applied as absolute euler angles.
    /// </summary>
    void Turn()
    {
        if ( !isTrunRight )
        {
            switch ( dotAxis )
            {
            case DotAxis.x:
                moveAngle.x += turnAngleValue;
                break;
            case DotAxis.y:
                moveAngle.y += turnAngleValue;
                break;
            case DotAxis.z:
                moveAngle.z += turnAngleValue;
                break;
            }

        }
        else
        {
            switch ( dotAxis )
            {
            case DotAxis.x:
                moveAngle.x -= turnAngleValue;
                break;
            case DotAxis.y:
                moveAngle.y -= turnAngleValue;
                break;
            case DotAxis.z:
                moveAngle.z -= turnAngleValue;
                break;
            }
        }

        transform.eulerAngles = moveAngle;
    }
    
    /////////// CALL from LineMoveController_008_c2_game.cs Script
    protected void MoveStop()
    {
        // Blocks Update's motion and stops every running iTween on this object, so nothing
        // competes with the tweens that follow.
        isProcessBlock = true;
        iTween.Stop ( gameObject );
    }
    
    public void MoveOriginalPos( Vector3 pos )
    {
        MoveStop ();
        // Tween names include the instance ID so each object's tweens stay distinct. The rotation
        // takes 0.5 s and the move 1 s, both linear, and MoveEnd runs when the move completes.
        iTween.RotateTo ( gameObject, iTween.Hash("name", "Rotate"+GetInstanceID(), "rotation", orgAngle, "time", 0.5f, "easetype", iTween.EaseType.linear ) );

        iTween.MoveTo(gameObject, iTween.Hash( "name", "Move"+GetInstanceID(), "position", pos, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveEnd", "oncompletetarget", gameObject ));
    }

    public void MoveOriginalPos()
    {
        MoveStop ();
        iTween.RotateTo ( gameObject, iTween.Hash("name", "Rotate"+GetInstanceID(), "rotation", orgAngle, "time", 0.5f, "easetype", iTween.EaseType.linear ) );

        iTween.MoveTo(gameObject, iTween.Hash( "name", "Move"+GetInstanceID(), "position", orgPos, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveEnd", "oncompletetarget", gameObject ));
    }

    /// <summary>
    /// Hides the first child that CreateMoveObject showed when it released the object.
    /// </summary>
    private void MoveEnd()
    {
        if(transform.childCount > 0)
        {
            transform.GetChild (0).gameObject.SetActive (false);
        }
    }



}
