/*
 * A draggable piece that remembers its starting local position, shows a focus marker and plays
 * sounds when picked up or released, and tweens to one of its changeTransform slots when placed
 * correctly.
 */
using UnityEngine;

public class e207w4_DragItem : MonoBehaviour {

    public int                  index;
    public float                movingTime = 1.0f;

    private Vector3             originPos;
    public Transform[]          changeTransform;

    public GameObject           focus;
    public AudioSource          pressSound;
    public AudioSource          releaseSound;

    private int                 parentIndex;

	void Start () {
        // Stored in local space, so SetOriginPos returns it relative to its parent.
        originPos = transform.localPosition;
	}
	
	void Update () {
	
	}

    void SetOriginPos()
    {
        gameObject.transform.localPosition = originPos;
        releaseSound.Play();
    }

    void SetFocus( bool bFocus)
    {
        focus.SetActive(bFocus);

        if (bFocus)
        {
            pressSound.Play();
        }
    }

    void SetChangePos( int index)
    {
        // The slot index comes from the drag controller's chosen order, so changeTransform needs
        // an entry for every index.
        iTween.MoveTo(gameObject, iTween.Hash("position", changeTransform[index].position, "time", movingTime, "oncomplete", "OnComplete", "oncompletetarget", gameObject));
    }

    void OnComplete()
    {
    }

}
