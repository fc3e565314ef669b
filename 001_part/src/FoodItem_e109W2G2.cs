// A food of episode 109 W2 G2's trays: selected while it is held, and sent back to where it started.
using UnityEngine;

[System.Serializable]
public class FoodItem_e109W2G2 : MonoBehaviour
{
    public bool isSelected = false;
    private Vector3 basePosition;

    public virtual void Start()
    {
        basePosition = transform.localPosition;
    }

    public virtual bool GetSelectedBoolean()
    {
        return isSelected;
    }

    public virtual void ReturnBasePosition()
    {
        isSelected = false;
        transform.localPosition = basePosition;
    }
}
