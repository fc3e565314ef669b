/*
 * When a "Player" collider enters, moves camera2 to camera1's position shifted 2 units back on z
 * and switches from camera1 to camera2. It then sets the actor's y rotation to angle, keeping its
 * x and z rotation.
 */
using UnityEngine;
using System.Collections;

public class OntriggerEnterStart_s105c3 : MonoBehaviour {
	public ActorBase actor;
	public GameObject camera1;
	public GameObject camera2;
	public Vector3 rotate;
	public float angle = 30;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			
			Debug.Log("ontrigger_cameraChange");
			camera2.transform.position = camera1.transform.position;
			camera2.transform.position = new Vector3(camera2.transform.position.x, camera2.transform.position.y, camera2.transform.position.z - 2);


			camera1.SetActive(false);
			camera2.SetActive(true);
			// Delay only waits one second, so rotateAction below runs at once rather than after
			// it.
			StartCoroutine("Delay");
			rotateAction();


		}	
	}

	void rotateAction()
	{
		rotate = actor.transform.rotation.eulerAngles;
		rotate.y = angle;
		actor.Rotate(rotate);
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1.0f);
	}
}
