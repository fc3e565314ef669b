/*
 * Moves a draggable piece with iTween, either back to its base transform or onto a given target
 * point. When the move to a target ends, the piece hides itself and tells the stored success point
 * to show its success object and hide its guide. It then asks the game controller to run
 * NextStage. SetSuccessPoint has to be called before that move ends, or only NextStage is sent.
 */
using UnityEngine;

[System.Serializable]
public class DragObject_lv1_Review_3rd_C2 : MonoBehaviour
{
    public float moveSpeed;
    public Transform basePosition;
    public GameObject gameController;
    private GameObject successPoint;	
	
    public virtual void Start()
    {
 
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void SetPosition( Vector3 v  )
    {
        transform.position = v;
    }

    public virtual void SetSuccessPoint(GameObject go)
    {
        successPoint = go;
    }
    
    
    
    
    public virtual void GotoBasePosition()
    {
		iTween.MoveTo( gameObject ,   iTween.Hash("position",basePosition.position,"time",moveSpeed,"easeType",iTween.EaseType.linear ) );
    
    }
    
    public virtual void GotoTargetPosition( Vector3 v )
    {
        // The collider is turned off before the tween so physics raycasts stop hitting the piece
        // while it travels; nothing here turns it back on, because the object is deactivated when
        // it arrives.
        SetCollider( false );
        // After moveSpeed seconds iTween calls CompleteGotoPosition on this same object through
        // oncompletetarget.
        iTween.MoveTo( gameObject , iTween.Hash( "position", v, "time", moveSpeed, "easeType", iTween.EaseType.linear, "oncomplete", "CompleteGotoPosition" ,"oncompletetarget" , this.gameObject ) );
      
    }
    
    public virtual void CompleteGotoPosition()
    {
        this.gameObject.SetActive( false );
        if( successPoint != null )
        {
            successPoint.SendMessage( "SetEnableSuccessObject" );
            successPoint.SendMessage( "SetDisableGuideObject" );
        }
            
        gameController.SendMessage("NextStage");
         
    }
    
    public virtual void SetCollider( bool b )
    {
        // Only the first collider found is toggled, checked in the order sphere, box, mesh; a
        // second collider of another type keeps its state.
        if( gameObject.GetComponent
          (typeof(SphereCollider)) ) 
          ( gameObject.GetComponent
          (typeof(SphereCollider)) as SphereCollider ).enabled = b;
          else if( gameObject.GetComponent(typeof(BoxCollider)) )
          ( gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider ).enabled = b;
          else if( gameObject.GetComponent(typeof(MeshCollider)) )
          ( gameObject.GetComponent(typeof(MeshCollider)) as MeshCollider ).enabled = b;
    }
    
    
    public virtual void Main()
    {
        
    }
}
