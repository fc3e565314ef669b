/*
 * Moves a draggable item with iTween spring tweens. It keeps a placement flag, plus a face_on_top
 * flag set by trigger contact with an object named Mask. Start captures the initial scale as
 * base_size; ZoomIn enlarges it by 1.3 and ZoomOut restores it, and neither acts while isComplete
 * is set. The Goto_EndPosition tween completes by calling end(), which deactivates the object.
 */
using UnityEngine;

[System.Serializable]
public class ItemController_s207C1G2 : MonoBehaviour
{
bool isComplete, face_on_top;
Vector3 base_size;

public UnityEngine.Transform base_position;
public UnityEngine.Transform end_position;

public virtual void Start(){ base_size = this.gameObject.transform.localScale;  }

public virtual void Update(){}

public virtual void Goto_BasePosition() {	
    iTween.MoveTo(this.gameObject, iTween.Hash("position", base_position.position, "time", 1f, "easeType", iTween.EaseType.spring,"oncomplete", "MoveComplete", "oncompletetarget", this.gameObject));
}
    
public virtual void Goto_EndPosition() {	
    // Completes into end(), which hides the item until MoveAction reactivates it.
    iTween.MoveTo(this.gameObject, iTween.Hash("position", end_position.position, "time", 1f, "easeType", iTween.EaseType.spring,"oncomplete", "end", "oncompletetarget", this.gameObject));
}

public virtual void Goto_Position( Vector3 pos ) {	
    iTween.MoveTo(this.gameObject, iTween.Hash("position", pos, "time", 1f, "easeType", iTween.EaseType.spring,"oncomplete", "MoveComplete", "oncompletetarget", this.gameObject));
}    

public virtual void ZoomIn()
{        
    // For example, a base scale of 0.2 tweens to 0.26 over 0.25 seconds.
    if(!Get_isComplete())iTween.ScaleTo(this.gameObject, new Vector3(base_size.x*1.3f, base_size.y*1.3f, base_size.z*1.3f), 0.25f);
}

public virtual void ZoomOut()
{
    if(!Get_isComplete()) iTween.ScaleTo(this.gameObject, base_size, 0.25f);
}

public virtual void OnTriggerEnter ( Collider other ){ if(other.name == "Mask") face_on_top =true; }

/// <summary>
/// Only leaving a collider named Mask clears the flag.
/// </summary>
public virtual void OnTriggerExit ( Collider other ){ if(other.name == "Mask") face_on_top=false; }

public virtual void MoveComplete( ){	}

public virtual bool Get_isComplete(){	return isComplete;}
    
public virtual bool Get_FaceOnTop(){return face_on_top;}

public virtual void Set_Complete( bool b ){	isComplete = b;}

public virtual void end(){ this.gameObject.SetActive(false); }

public virtual void Main(){}
}
