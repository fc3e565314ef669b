/*
 * Lets the pointer move obj_Target across a 12 by 9 rectangle, but only while dragging is switched
 * on. Each frame with bDragStart set, a ray from cam that hits obj_Collider within 100 units gives
 * a texture coordinate. That coordinate is scaled to 12 horizontally and 9 vertically, then added
 * to an origin 6 left of and 4.5 below the collider. Android and iOS builds read the first touch,
 * and other platforms read the held left mouse button. SetDragStart and SetDragStop switch the
 * behavior and are logged.
 */
using UnityEngine;

[System.Serializable]
public class DragCamera : MonoBehaviour
{
	public GameObject obj_Target;
	public GameObject obj_Collider;
	public GameObject guide_Item;
	public new Camera cam;
    public float delayTime;
    public bool bDragStart;
    
    private Ray ray;
    private RaycastHit hit;
    private bool canMove = true;
    /// <summary>
    /// Set once in Awake; it stays at zero when obj_Collider is unassigned, so positions then start
    /// from the world origin.
    /// </summary>
    private Vector3 OrignPos;
    private Vector2 move;
    private int count;
    
    void  Awake (){
        if(obj_Collider!=null)
        {
            OrignPos = obj_Collider.transform.position;
            // The offsets are half of the 12 by 9 span, so a hit at texture coordinate (0.5, 0.5)
            // places the target exactly at the collider's x and y.
            OrignPos.x -= 6;	
            OrignPos.y -= 4.5f;	
        }
    }
    
    void  Update (){
        if(!bDragStart)
            return;
        
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if(Input.touchCount>0)
            {
                // Only Began and Moved update the position, so a finger held still leaves the
                // target where it is.
                if(Input.touches[0].phase==TouchPhase.Began || Input.touches[0].phase==TouchPhase.Moved)
                {
                    ray = cam.ScreenPointToRay(Input.touches[0].position);
                    if(Physics.Raycast (ray,out hit, 100))
                    {
                        if(Time.timeScale==0)
                            return;
                        
                        if(hit.transform.gameObject == obj_Collider)
                        {
                            // The guide is hidden on the first hit that lands on the collider, and
                            // stays hidden.
                            guide_Item.SetActive(false);
                            // Unity fills textureCoord only for MeshCollider hits and returns zero
                            // otherwise, which would pin the target to the origin corner.
                            move = hit.textureCoord;
                            // Example: a hit at (0.25, 1) gives move (3, 9), so x becomes
                            // collider.x - 3 and y becomes collider.y + 4.5.
                            move.x = move.x * 12;		
                            move.y = move.y * 9;
                            var xz = OrignPos.x + move.x;
                            Vector3 vPos = obj_Target.transform.position;
                            vPos.x = xz;
                            // x and y are written in two steps, and z is never changed.
                            obj_Target.transform.position = vPos;
                            var yz = OrignPos.y + move.y;
                            Vector3 vPosY = obj_Target.transform.position;
                            vPosY.y = yz;
                            obj_Target.transform.position = vPosY;
                            
                        }
                    }
                }
                if(Input.touches[0].phase==TouchPhase.Ended || Input.touches[0].phase==TouchPhase.Canceled)
                    canMove = false;
            }
        }else{
            // GetKey is true every frame the button is held, so on desktop the target follows the
            // pointer continuously.
            if(Input.GetKey("mouse 0"))
            {
                ray = cam.ScreenPointToRay(Input.mousePosition);
                if(Physics.Raycast (ray,out hit ,100))
                {
                    if(Time.timeScale==0)
                        return;
                    
                    if(hit.transform.gameObject == obj_Collider)
                    {
                        guide_Item.SetActive(false);
                        move = hit.textureCoord;
                        move.x = move.x * 12;		
                        move.y = move.y * 9;
                        var xz2 = OrignPos.x + move.x;
                        Vector3 vPos2 = obj_Target.transform.position;
                        vPos2.x = xz2;
                        obj_Target.transform.position = vPos2;
                        var yz2 = OrignPos.y + move.y;
                        Vector3 vPosY2 = obj_Target.transform.position;
                        vPosY2.y = yz2;
                        obj_Target.transform.position = vPosY2;
                    }
                }
            }
        }
    }
    
    public virtual void  SetDragStop (){
        Debug.Log("======= drag stop : " + count + ", " + delayTime);			
        bDragStart = false;
        // The counter goes up on both start and stop and is only written to the log.
        count ++;
    }
    public virtual void  SetDragStart (){
        Debug.Log("======== drag start : " + count + ", " + delayTime);			
        bDragStart = true;
        count ++;
    }
    
}
