/*
 * Lowers a rod by moveDistance over moveTime. Its first collision plays a sound, stops the tween,
 * parents the touched object to the rod and lifts both back to the saved y. RemoveObj then sends
 * ResetState to that object and destroys the rod half a second later.
 */
using UnityEngine;

public class e208w102_FishingRod : MonoBehaviour {

	public float    moveDistance = 0.5f;
    public float    moveTime = 1.0f;
           
	public AudioSource attachSound;

    private float   originPosY;
    private float   movePosY;

    private GameObject  catchObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ActionStart()
    {
        // The starting y is saved here so that Catch can return to it.
        originPosY = transform.localPosition.y;
        movePosY = originPosY - moveDistance;

        iTween.MoveTo(gameObject, iTween.Hash("y", movePosY, "time", moveTime));
    }

    void Catch()
    {
        // Moves back up to the starting y.
        iTween.MoveTo(gameObject, iTween.Hash("y", originPosY, "time", moveTime, "oncomplete", "RemoveObj", "oncompletetarget", gameObject));
    }

    void RemoveObj()
    {
        catchObj.SendMessage("ResetState", SendMessageOptions.DontRequireReceiver);

        Destroy(gameObject, 0.5f);
    }

    void OnCollisionEnter(Collision col)
    {
		attachSound.Play();

        iTween.Stop(gameObject);

        catchObj = col.gameObject;
        catchObj.transform.parent = gameObject.transform;
        
        Catch();
    }
}
