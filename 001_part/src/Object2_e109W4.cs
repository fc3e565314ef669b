/*
 * A draggable piece whose number the controller checks against the slot it is dropped on. It moves
 * with iTween either back to basePoint or into mySlotPoint. On a return, its collider stays off
 * for the 0.3 s trip and GotoEnd turns it back on, so the piece cannot be grabbed mid-flight.
 */
using UnityEngine;

[System.Serializable]
public class Object2_e109W4 : MonoBehaviour
{
    /// <summary>
    /// Compared by the controller with the slot number it last touched.
    /// </summary>
    public int myNumber;

    public Transform basePoint;
    public Transform mySlotPoint;

    public Object2_e109W4()
    {

    }
    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

    public virtual int GetNumber()
    {
        return myNumber;
    }

    //원래 자리로 돌아갈때
    public virtual void GotoBasePosition()
    {
        SetCollider(false);

        // The oncompletetarget is the piece itself, so GotoEnd below runs when the piece arrives.
        iTween.MoveTo(gameObject, iTween.Hash("position", basePoint.position, "time", 0.3f, "easeType", iTween.EaseType.linear,"oncomplete","GotoEnd", "oncompletetarget", gameObject));
    }

    public virtual void GotoEnd()
    {
        SetCollider(true);
    }


    //정답 자리로 갈때
    public virtual void GotoSlot()
    {
        // The collider is left as it is here.
        iTween.MoveTo(gameObject, iTween.Hash("position", mySlotPoint.position, "time", 0.3f, "easeType", iTween.EaseType.linear));
        // Turns to y = -40 degrees over the same 0.3 s as the move.
        iTween.RotateTo(gameObject, iTween.Hash("y", -40, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.3f));
    }

    public virtual void SetCollider(bool b)
    {
        // Same rule as elsewhere: sphere first, box only if there is no sphere.
        if ((SphereCollider)gameObject.GetComponent(typeof(SphereCollider)))
        {
            ((SphereCollider)gameObject.GetComponent(typeof(SphereCollider))).enabled = b;
        }
        else if ((BoxCollider)gameObject.GetComponent(typeof(BoxCollider)))
		{
            ((BoxCollider)gameObject.GetComponent(typeof(BoxCollider))).enabled = b;
        }
	}

}
