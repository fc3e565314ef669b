/*
 * Tweens obj_Move to the posTarget chosen by SetIndex after delayTime, using iTween with the set
 * ease; ActionStop cancels a pending start and stops a running tween. SetObject changes which
 * object moves.
 */
using UnityEngine;

public class e207w4_MoveObject : MonoBehaviour {
    public float        delayTime;
    public GameObject   obj_Move;
    public Transform[]  posTarget;
    private int         posIndex = 0;
    public float        movingTime = 1.5f;
    public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;
	
    void Start () {
	
	}
    void Update () {
	
	}

    void ActionStart()
    {
        Invoke("ActionPlay", delayTime);
    }

    void ActionPlay()
    {
        // An empty target list makes the start do nothing.
        if (posTarget.Length == 0)
            return;

        Vector3 pos = posTarget[posIndex].position;

        iTween.MoveTo(obj_Move, iTween.Hash("position", pos, "time", movingTime, "easetype", easeType));
    }

    void ActionStop()
    {
        CancelInvoke("ActionPlay");

        iTween.Stop(obj_Move);
    }

    void SetIndex( int index)
    {
        posIndex = index;
    }

    void SetObject(GameObject obj)
    {
        obj_Move= obj;
    }
}
