/*
 * Stores a train car's index and home position so a wrongly dropped car can spring back home. Its
 * collider is off during that move, so the car cannot be grabbed mid-flight.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class item_config_208C1 : MonoBehaviour
{
    public int index;
    private bool isComplete;
    private Vector3 base_position;
    private Vector3 base_size;
 
    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
    }

    /// <summary>
    /// Must run before Goto_Back, since base_position is set nowhere else.
    /// </summary>
    public virtual void  save_basePosition_and_size()
    {
        this.base_position = this.transform.position;
        this.base_size = this.transform.localScale;
    }

    public virtual void  Goto_Back()
    {
		this.renderer.collider.enabled = false;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", this.base_position, "time", 0.5f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", this.gameObject));
    }

    public virtual void  MoveComplete()
    {
		this.renderer.collider.enabled = true;
    }

    /// <summary>
    /// Compared with the controller's CompleteCount to decide whether a drop couples this car.
    /// </summary>
    public virtual int Get_index()
    {
        return this.index;
    }

    public virtual bool Get_isComplete()
    {
        return this.isComplete;
    }

    public virtual void  Set_isComplete()
    {
        this.isComplete = true;
    }
    
    public virtual void  Main()
    {
    }
}
