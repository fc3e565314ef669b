/*
 * Activates CS_Move the first time this object is enabled; every later enable deactivates this
 * object instead, because isMove is never reset.
 */
using UnityEngine;

public class LV3_CheckMove : MonoBehaviour
{
    public GameObject CS_Move;

    bool isMove = false;

    void OnEnable()
    {
        StartMove();
    }

    public void StartMove()
    {
        if (isMove == false)
        {
            isMove = true;
            CS_Move.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
