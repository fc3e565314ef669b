/*
 * Runs a drag-and-drop decorating game. Items under the scene paths Object/Sticker, Object/Plume
 * and Object/Jewel are grabbed by raycast, dragged in a fixed camera-depth plane, and checked on
 * release against mask or plume anchors. Each frame Update calls TouchListener. On release,
 * ResultProcess either snaps an item and reparents it under swiper_masks_made, or sends it back to
 * its base. When every item of the current stage is complete, ResultProcess calls PlayNextStage.
 * complete_count is the shared stage cursor: PlayNextStage reads arrStageName[complete_count] and
 * then increments it, so everywhere else the current stage is arrStageName[complete_count - 1].
 * Item state is read through ItemController_s207C1G2 and changed through SendMessage.
 */
using UnityEngine; 
using Boo.Lang;
using System.Collections; 
using System.Collections.Generic;

[System.Serializable]
public class GameController_s207C1G2 : MonoBehaviour
{
/// <summary>
/// A Jewel or Sticker counts as placed when it is released within 0.45 units of either element 0 or
/// element 1.
/// </summary>
public UnityEngine.Transform[] mask_position; // (Eye,Mouse)

public UnityEngine.Transform plume_position;
public UnityEngine.Transform swiper_masks_made;
/// <summary>
/// In ModifyObjectPosition, only entries named EyeLeftPos, EyeRightPos, LipsPos or NosePos push a
/// nearby item aside; entries with other names have no effect.
/// </summary>
public UnityEngine.Transform[] swiper_can_not_be_placed_here;

public UnityEngine.Transform[] select_object_position; //(sticker,plume,jewel,end_game)

Transform target = null;
public UnityEngine.Camera targetCamera; 
/// <summary>
/// Keeps the grabbed object's screen depth, so the drag stays in the plane at the same distance
/// from the camera.
/// </summary>
Vector3 targetScreenPos;
/// <summary>
/// The grab-point offset stops the object from jumping to center on the cursor. For example,
/// grabbing 0.1 units left of its center keeps it 0.1 units right of the cursor.
/// </summary>
Vector3 targetOffset;
Ray ray;
RaycastHit hit;

bool onMouseDrag;

/* Game*/
int complete_count;
bool isTouchEnable;
/// <summary>
/// Stage order, indexed through complete_count; End_Game is index 3.
/// </summary>
UnityScript.Lang.Array arrStageName = new UnityScript.Lang.Array(new object[]{"Sticker","Plume","Jewel","End_Game"});

public UnityEngine.GameObject check_button;
public GameObject dialog_check; //Button Check
public GameObject dialog_end; //End Game Dialog

public GameObject sound_Jewel; //Eye Rim
public GameObject sound_Mask; //Masks
public GameObject sound_Plume; //Plume 
public GameObject sound_Stcikers; //stickers/jewel/

public GameObject sound_Object_Fail; //wrong position
public GameObject sound_Object_Start; //Swipe Touch
public GameObject sound_Object_Touch; //Select Object
    
/// <summary>
/// The first PlayNextStage moves the Sticker items to their base positions and raises
/// complete_count from 0 to 1.
/// </summary>
public virtual void Start(){	PlayNextStage();  }	

public virtual void Update(){ TouchListener();	}

public virtual void TouchListener(){
    ray = targetCamera.ScreenPointToRay( Input.mousePosition);
    
    // A grab starts only on a press while nothing is held, and only within a 50-unit raycast.
    if(null == target && Input.GetMouseButtonDown(0)) 
    {	
        if (Physics.Raycast(ray, out hit, 50))
        {

            if (hit.transform.gameObject.name == "Jewel" || hit.transform.gameObject.name == "Sticker" || hit.transform.gameObject.name == "Plume")
                hit.transform.gameObject.SendMessage("Set_Complete", false);

            onMouseDrag = true;
            sound_Object_Touch.SetActive(true);
            target = hit.transform;
            {
                // The held object shifts by -0.01 on z; the release branch adds the 0.01 back.
                float z = target.transform.position.z - 0.01f;
                Vector3 hold = target.transform.position;
                hold.z = z;
                target.transform.position = hold;
            }
            targetScreenPos = targetCamera.WorldToScreenPoint(target.position); 
            targetOffset = target.transform.position -
                           targetCamera.ScreenToWorldPoint(new Vector3( Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z)); 
        }
    }		
    else if( target && Input.GetMouseButtonUp(0) )
    {				
        // StartCoroutine runs ResultProcess synchronously up to its first yield, so its distance
        // checks still see the -0.01 z shift, which is undone just below.
        StartCoroutine(ResultProcess(target.gameObject));
        onMouseDrag = false;
        float z = target.transform.position.z + 0.01f;
        Vector3 hold = target.transform.position;
        hold.z = z;
        target.transform.position = hold;
        target = null;
    }
    // hit comes from the press raycast. A grabbed check_Button is therefore never dragged, but its
    // release still reaches ResultProcess.
    if(target && onMouseDrag == true && hit.transform.gameObject.name != "check_Button")
    {				
        //Set Object Zoom in out	
        ItemZoomInOut(target.gameObject);

        Vector3 curScreenPos = new Vector3( Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);				
        Vector3 curPosition = targetCamera.ScreenToWorldPoint(curScreenPos) + targetOffset;				
        target.position = curPosition;
    }
}

/// <summary>
/// Returns true when the distance is at most dis, so a gap of exactly 0.45 with dis 0.45 counts as
/// close.
/// </summary>
public virtual bool distance(Vector3 target1, Vector3 target2, float dis)
{
    float distance = Vector3.Distance(target1, target2);
    if (dis < distance) return false;
    else return true;		
}

public virtual IEnumerator ResultProcess( GameObject target )
{                
    // Any other object name falls through without effect.
    switch( target.name.ToString() ){		
        case "Jewel":
        case "Sticker":
            if (target.name.ToString() == "Jewel") sound_Jewel.SetActive(true);
            if (target.name.ToString() == "Sticker") sound_Stcikers.SetActive(true);
            if (distance(mask_position[0].transform.position, target.transform.position, 0.45f) || distance(mask_position[1].transform.position, target.transform.position, 0.45f))
            {
                ModifyObjectPosition(target.gameObject, swiper_can_not_be_placed_here);
                // The check button and its dialog appear the first time an item is placed while
                // the button is hidden.
                if (!check_button.active)
                {
                    check_button.SetActive(true);
                    dialog_check.SetActive(true);
                }
                iTween.ScaleTo(target.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
                target.gameObject.SendMessage("Set_Complete", true);
                Set_Parent(target.gameObject);      
                // Tests the stage that is currently active, arrStageName[complete_count - 1].
                if (EndStage((string)arrStageName[complete_count - 1]))
                {
                    check_button.SetActive(false);
                    // If another PlayNextStage call raises complete_count during the 1.1-second
                    // wait, the values differ and this coroutine does not advance a second time.
                    int stageAtDrop = complete_count;
                    yield return new WaitForSeconds(1.1f);								
                    if (stageAtDrop == complete_count) PlayNextStage();
                }
            }
            else
            {
                sound_Object_Fail.SetActive(true);
                // Puts the item back under the current stage's group, so the EndStage and
                // MoveAction loops see it again.
                Restore_Parent((string)arrStageName[complete_count - 1], target.gameObject);
                target.gameObject.SendMessage("Goto_BasePosition");
                target.gameObject.SendMessage("Set_Complete", false);
            }
            break;
        case "Plume":
            if (distance(plume_position.transform.position, target.transform.position, 0.5f))
            {
                // Snaps the plume to a random height between 2.55 and 2.65 and keeps its x and z.
                target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x, Random.Range(2.55f, 2.65f), target.transform.position.z));
                if (!check_button.active)
                {

                    check_button.SetActive(true);
                    dialog_check.SetActive(true);
                }
                sound_Plume.SetActive(true);
                iTween.ScaleTo(target.gameObject, new Vector3(1.5f, 1.5f, 1.5f), 1f);
                target.gameObject.SendMessage("Set_Complete", true);
                Set_Parent(target.gameObject);     

                //EndStage
                if (EndStage((string)arrStageName[complete_count - 1]))
                {
                    check_button.SetActive(false);
                    PlayNextStage();
                }
            }
            else
            {
                sound_Object_Fail.SetActive(true);
                Restore_Parent((string)arrStageName[complete_count - 1], target.gameObject);
                target.gameObject.SendMessage("Goto_BasePosition");
                target.gameObject.SendMessage("Set_Complete", false);
            }
            break;	
        // Releasing the check button advances the stage even when some items are not yet complete.
        case "check_Button":
            check_button.SetActive(false);
            PlayNextStage(); 
            break;
    }
}
	
/// <summary>
/// Nudges the item away from every anchor within 0.2 units. Each target is computed from the item's
/// current position, so when several anchors match, each message is relative to the drop point.
/// </summary>
public virtual void ModifyObjectPosition ( GameObject target , Transform[] targetCharacter)
{   
    float jitterX = 0, jitterY = 0;
    foreach(var k in targetCharacter){						
        if(distance(k.position, target.transform.position, 0.2f))
        {		
            string partName = k.gameObject.name;

            switch ( partName )
            {
                case "EyeLeftPos":
                case "EyeRightPos":
                    // An item above an eye anchor is pushed up by 0.15 and one below is pushed
                    // down by 0.15; x varies by a small jitter.
                    if (k.position.y < target.transform.position.y)
                    {
                        jitterX = Random.Range(0.01f, 0.05f);
                        // Shifts the range 0.01 to 0.05 down to -0.015 to 0.025. For example, a
                        // draw of 0.03 gives +0.005.
                        jitterX -= 0.025f;
                        target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x + jitterX, target.transform.position.y + 0.15f, target.transform.position.z));
                    }
                    else
                    {
                        // Here jitterX still holds 0 or a value from an earlier point in the loop.
                        target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x + jitterX, target.transform.position.y - 0.15f, target.transform.position.z));
                    }
                    break;
                case "LipsPos":
                    // On the lips anchor the push is horizontal by 0.15. jitterY is drawn only on
                    // the right-hand branch, so the left-hand branch keeps 0 or an earlier draw.
                    if (k.position.x < target.transform.position.x)
                    {
                        jitterY = Random.Range(0.01f, 0.05f);
                        jitterY -= 0.025f;
                        target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x + 0.15f, target.transform.position.y + jitterY, target.transform.position.z));
                    }
                    else
                    {
                        target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x - 0.15f, target.transform.position.y + jitterY, target.transform.position.z));
                    }
                    break;
                case "NosePos":
                    // The nose anchor pushes 0.15 sideways and 0.1 down, with no jitter.
                    if (k.position.x < target.transform.position.x)
                    {
                        target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x + 0.15f, target.transform.position.y - 0.1f, target.transform.position.z));
                    }
                    else
                    {
                        target.gameObject.SendMessage("Goto_Position", new Vector3(target.transform.position.x - 0.15f, target.transform.position.y - 0.1f, target.transform.position.z));
                    }
                    break;
            }
        }
    }
}

/// <summary>
/// Called every frame during a drag. It shows a zoom cue while the item is within its accepting
/// distance, using the same 0.45 and 0.5 thresholds as ResultProcess. ItemController ignores these
/// messages for completed items.
/// </summary>
public virtual void ItemZoomInOut ( GameObject target )
{
    switch( target.name.ToString() ){		
        case "Jewel":
        case "Sticker":
            if (distance(mask_position[0].transform.position, target.transform.position, 0.45f) || distance(mask_position[1].transform.position, target.transform.position, 0.45f))
                target.gameObject.SendMessage("ZoomIn");
            else
                target.gameObject.SendMessage("ZoomOut");
            break;
        case "Plume":
            if (distance(plume_position.transform.position, target.transform.position, 0.5f))
                target.gameObject.SendMessage("ZoomIn");
            else
                target.gameObject.SendMessage("ZoomOut");
            break;	
    }
}

public virtual void Set_Parent ( GameObject target )
{
    // Once the item is under swiper_masks_made, DisableCollider and Save_Mask act on it.
    target.gameObject.transform.parent = swiper_masks_made.transform;
}

public virtual void Restore_Parent ( string targetObjectParent , GameObject target )
{
    GameObject targetObject_parent = null;
    string targetObjectName = null;
    // A name containing a slash is looked up as a hierarchy path, for example Object/Jewel. If
    // nothing is found, targetObject_parent is null.
    targetObjectName = "Object/"+targetObjectParent.ToString();
    targetObject_parent = GameObject.Find(targetObjectName);  
    target.gameObject.transform.parent = targetObject_parent.transform;
}

/// <summary>
/// Turns off colliders on placed Jewel, Sticker and Plume items, so the raycast in TouchListener
/// can no longer pick them up after the stage changes.
/// </summary>
public virtual void DisableCollider(){ 
    foreach(Transform model in swiper_masks_made.transform )
    {
        var modelName = model.gameObject.name;
        if ((modelName == "Jewel" ||
              modelName == "Sticker" ||
              modelName == "Plume")
            && model.gameObject.renderer.collider.enabled)
        {
            model.gameObject.collider.enabled = false; 
        }
    }	
}

public virtual void PlayNextStage()
{    
    // The previous stage's incomplete items go to their end positions, where ItemController
    // deactivates them. The new stage's items go to their base positions.
    if(complete_count >0) MoveAction( (string)arrStageName[complete_count-1] , "endPos" );
    MoveAction( (string)arrStageName[complete_count] , "basePos" );
    sound_Object_Start.SetActive(true);
    DisableCollider();

            
    // When the new stage is End_Game, the end dialog is shown; complete_count still increments to
    // 4 afterwards.
    if((string)arrStageName[complete_count] == "End_Game")
    {
        dialog_end.SetActive(true);//DialogBox:End Game
    }		

    complete_count ++;
}

public virtual void Save_Mask() {	Save_Mask(swiper_masks_made.gameObject);	  }
    
/// <summary>
/// DontDestroyOnLoad keeps the given object when a new scene is loaded.
/// </summary>
public virtual void Save_Mask(GameObject g){ Object.DontDestroyOnLoad(g.gameObject); }

public virtual void MoveAction ( string targetObjectParent , string targetPos ) {
    GameObject targetObject_parent = null;
    string targetObjectName = null;
    targetObjectName = "Object/"+targetObjectParent.ToString();
    targetObject_parent = GameObject.Find(targetObjectName);
    // If no object exists at the path, nothing moves.
    if ( targetObject_parent ){
        int cnt = 0;
        foreach(Transform model in targetObject_parent.transform){
            // Reactivating first brings back items that end() hid on an earlier pass.
            model.gameObject.SetActive(true);
            // Completed items stay where they were placed; only the others are sent.
            if (!model.gameObject.GetComponent<ItemController_s207C1G2>().Get_isComplete())
            {
                switch ( targetPos )
                {
                    case "basePos":
                        model.gameObject.SendMessage("Goto_BasePosition");
                        break;
                    case "endPos":
                        model.gameObject.SendMessage("Goto_EndPosition");
                        break;
                }
            }
        }
    }
}

/// <summary>
/// Returns true when every child is complete. It also returns true when the group has no children
/// or the path is not found.
/// </summary>
public virtual bool EndStage ( string targetObjectParent )
{
    GameObject targetObject_parent = null;
    string targetObjectName = null; 
    targetObjectName = "Object/"+targetObjectParent.ToString();
    targetObject_parent = GameObject.Find(targetObjectName);  
    if(targetObject_parent)
    {    
        foreach(Transform model in targetObject_parent.transform)
        {    
            // This also reactivates each child it checks, up to the first incomplete one.
            model.gameObject.SetActive(true);
            if (!model.gameObject.GetComponent<ItemController_s207C1G2>().Get_isComplete()) 	
                 return false;
        }	
    }
    return true;
}

public virtual void EnableTouch(){	isTouchEnable = true;	}

public virtual void DisableTouch(){	isTouchEnable = false;  }

public virtual bool GetTouch(){	return isTouchEnable;  }	

public virtual void Main(){}
}
