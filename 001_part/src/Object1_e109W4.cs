/*
 * A numbered piece in the matching game moves itself with iTween and reports the end of its moves
 * to gameController through oncomplete callbacks. GotoPositionAlone takes it to centerPoint, then
 * to downPoint, and calls GotoPositionAloneEnd on the controller. GotoPositionPair takes it to a
 * given point, then to endPoint, and calls GotoPositionPairEnd. Every move first disables its
 * collider so the piece cannot be tapped again.
 */
using UnityEngine;

[System.Serializable]
public class Object1_e109W4 : MonoBehaviour
{
    public GameObject gameController;

    /// <summary>
    /// The controller compares this value to decide a match and also uses it as an index into its
    /// alphabet dialogs.
    /// </summary>
    public int myNumber;
    /// <summary>
    /// Base duration in seconds of each leg; the delays below are multiples of it.
    /// </summary>
    public float myTime;


    public Transform centerPoint;
    public Transform downPoint;
    public Transform endPoint;

    public GameObject soundMove;

    public Object1_e109W4()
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

    //한개만 이동할 경우
    public virtual void GotoPosition(Transform t)
    {
        // Moves and rotates in one leg, with no sound and no callback to the controller.
        SetCollider(false);


        iTween.MoveTo(gameObject, iTween.Hash("position", t.position, "time", myTime, "easeType", iTween.EaseType.linear));

        iTween.RotateTo(gameObject, iTween.Hash("rotation", t.rotation.eulerAngles, "easeType", iTween.EaseType.linear, "time", myTime));

    }



    //Pair로 이동하기 전 단일이동
    public virtual void GotoPositionAlone()
    {
        SetCollider(false);

        PlayMoveSound();


        //정 중앙으로 이동  
        iTween.MoveTo(gameObject, iTween.Hash("position", centerPoint.position, "time", myTime, "easeType", iTween.EaseType.linear));

        //아래로 이동
        iTween.MoveTo(gameObject, iTween.Hash("position", downPoint.position, "delay", myTime*3, "time", myTime, "easeType", iTween.EaseType.linear,
            "oncomplete", "GotoPositionAloneEnd", "oncompletetarget", gameController.gameObject));


        iTween.RotateTo(gameObject, iTween.Hash("rotation", centerPoint.rotation.eulerAngles, "easeType", iTween.EaseType.linear, "time", myTime));

        // With myTime = 1 the piece turns toward centerPoint from 0 to 1 s and toward downPoint
        // from 2 to 3 s. The move down runs from 3 to 4 s and then calls the controller.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", downPoint.rotation.eulerAngles, "delay", myTime * 2, "easeType", iTween.EaseType.linear, "time", myTime));

    }


    public virtual void GotoPositionPair(Transform t)
    {
        SetCollider(false);

        PlayMoveSound();

        //서로가 있는 위치로 이동한뒤
        iTween.MoveTo(gameObject, iTween.Hash("position", t.position, "time", myTime, "easeType", iTween.EaseType.linear));

        // Timed with the second MoveTo, which also waits myTime*3. With myTime = 1 the piece
        // arrives at t after 1 s, rests 2 s, then leaves for endPoint with a second sound.
        Invoke("PlayMoveSound" , myTime*3);

        //다시이동하면서 소리재생
        iTween.MoveTo(gameObject, iTween.Hash("position", endPoint.position, "delay", myTime * 3, "time", myTime, "easeType", iTween.EaseType.linear,
            "oncomplete", "GotoPositionPairEnd", "oncompletetarget", gameController.gameObject));
        iTween.RotateTo(gameObject, iTween.Hash("rotation", t.rotation.eulerAngles, "easeType", iTween.EaseType.linear, "time", myTime));

    }


	//콜라이더 on/off
	public virtual void SetCollider(bool b){
		// A SphereCollider takes priority; a BoxCollider is toggled only when there is no sphere,
		// and with neither nothing happens.
		if ((SphereCollider)gameObject.GetComponent(typeof(SphereCollider)))
		{
			((SphereCollider)gameObject.GetComponent(typeof(SphereCollider))).enabled = b;
		}
		else if ((BoxCollider)gameObject.GetComponent(typeof(BoxCollider)))
		{
			((BoxCollider)gameObject.GetComponent(typeof(BoxCollider))).enabled = b;
		}
	}

    public virtual void PlayMoveSound()
    {
        soundMove.SetActive(true);
    }

}
