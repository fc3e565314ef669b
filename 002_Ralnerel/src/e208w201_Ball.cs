/*
 * Throws a ball to a random arrival point. The root tweens there over playTime while the core
 * rises by flyHeight and falls back, making an arc. If the ball was not caught, the core becomes a
 * falling rigidbody on arrival, while Catch stops both tweens and freezes it. FellDownFloor
 * reports one failure to controller and slides the core away before destroying the ball.
 */
using UnityEngine;

public class e208w201_Ball : MonoBehaviour {
	
	public GameObject core;
	public Transform []	 arrivalTransform;
	
	public float flyHeight = 0.5f;
	public float playTime = 1.0f;    

 	public GameObject controller;

    private bool bCatch;
	private bool bFellDown;

	private int randomIndex;

	// Use this for initialization
	void Start () {
        
        ActionStart();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ActionStart()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", GetRandomPosition(), "time", playTime, "easetype", iTween.EaseType.easeOutCirc, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
		
        // 위로 올라가고 다시 내려오는 곡선
        iTween.MoveBy(core, iTween.Hash("y", flyHeight, "time", playTime / 2.0f, "easetype", iTween.EaseType.linear));
        // The delay starts the descent when the rise ends, so the core is back at its start height
        // at playTime.
        iTween.MoveBy(core, iTween.Hash("y", -flyHeight, "time", playTime / 2.0f, "delay", playTime/2.0f, "easetype", iTween.EaseType.linear));
    }

    void MoveComplete()
    {
		// 캐치되었다면 실행하지 않음.
		if(bCatch)	return;
		
		core.rigidbody.useGravity = true;
		core.rigidbody.isKinematic = false;

		core.GetComponent<SphereCollider>().isTrigger = false;
    }

	Vector3 GetRandomPosition()
	{
		randomIndex = Random.Range(0, arrivalTransform.Length);

		return arrivalTransform[randomIndex].position;
	}

	void Catch()
	{
		bCatch = true;

		iTween.Stop(gameObject);
		iTween.Stop(core);

		core.rigidbody.useGravity = false;
		core.rigidbody.isKinematic = true;

		core.GetComponent<SphereCollider>().isTrigger = false;
	}

	void FellDownFloor()
	{
		if(bFellDown)	return;
			
		bFellDown = true;

		controller.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);

		// x offset example: with 3 arrival points, index 0 moves by -1.6 and index 2 by 0.
		iTween.MoveBy(core, iTween.Hash("x", (randomIndex - arrivalTransform.Length + 1) * 0.8f, "z", -3f, "time", 4.0f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "RemoveTarget", "oncompletetarget", gameObject));
	}

	void RemoveTarget()
	{
		Destroy(gameObject);
	}
}
