// Episode 208 C1's camera: follows its target along x only, or moves once to an object's x.
using UnityEngine;

[System.Serializable]
public class Follow_MoveCamera_208C1 : MonoBehaviour
{
    public GameObject target;
    private bool isFollow = false;

    public virtual void LateUpdate()
    {
        if (isFollow && target != null)
            Move_X(target);
    }

    public virtual void Disable_Follow()
    {
        isFollow = false;
    }

    public virtual void Set_Target_And_Move_Only_X(GameObject obj)
    {
        target = obj;
        isFollow = true;
        Move_X(obj);
    }

    public virtual void Move_Only_X(GameObject obj)
    {
        isFollow = false;
        Move_X(obj);
    }

    private void Move_X(GameObject obj)
    {
        Vector3 pos = transform.position;
        pos.x = obj.transform.position.x;
        transform.position = pos;
    }
}
