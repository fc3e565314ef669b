/*
 * Bobs this object up and down by yDist in a looping 0.5 s ping-pong tween on StartAction;
 * StopAction snaps it back to the position recorded in Start.
 */
using UnityEngine;

public class LoopMoving_e209w2g1 : MonoBehaviour {

    Vector3 OriginPos;
    public float yDist;
    // Use this for initialization
    void Start () {
        OriginPos = this.transform.position;
	}

    public void StartAction()
    {
        // Stopping first keeps repeated calls from stacking tweens.
        iTween.Stop(this.gameObject);
        iTween.MoveBy(this.gameObject, iTween.Hash
            ("y", yDist,
             "time", 0.5f,
             "easeType", iTween.EaseType.easeInOutSine,
             "LoopType", iTween.LoopType.pingPong));
    }

    public void StopAction()
    {
        this.transform.position = OriginPos;
        iTween.Stop(this.gameObject);
    }
    
	// Update is called once per frame
	void Update () {
	
	}
}
