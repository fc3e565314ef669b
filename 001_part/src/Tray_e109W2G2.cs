/*
 * Carries a food item at a constant rate from its current position to finishPosition. It then
 * waits until the food is not selected, sends the food back and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class Tray_e109W2G2 : MonoBehaviour
{
    //음식 이동 속도
    public float moveSpeed;

    //음식
    public FoodItem_e109W2G2 food;

    public Transform startPosition;
    public Transform finishPosition;

    public Tray_e109W2G2()
    {

    }
    public virtual void Start()
    {

    }


    public virtual void Update()
    {

    }

    //음식 이동 
    public virtual void MoveStart()
    {
        // moveSpeed is used as the trip time in seconds, so a larger value makes a slower trip.
        iTween.MoveTo(gameObject, iTween.Hash ("position", finishPosition.position, "time", moveSpeed, "easeType", iTween.EaseType.linear,"oncomplete","MoveComplete","oncompletetarget", gameObject));
    }

    public virtual void MoveStop()
    {
        // Stops every iTween on the tray, so MoveComplete is not called for this trip.
        iTween.Stop(gameObject);
    }

    /// <summary>
    /// While the food is still selected, this method runs again every second until the food is
    /// released.
    /// </summary>
    public virtual void MoveComplete()
    {
        //IF 음식이 자리를 이동중이지 않으면
        if (!food.GetSelectedBoolean())
        {
            // The food is sent to its base position and the tray is destroyed half a second later.
            food.ReturnBasePosition();
            Destroy(gameObject, 0.5f);
        }
        else Invoke("MoveComplete",1);
    }

 
  }
