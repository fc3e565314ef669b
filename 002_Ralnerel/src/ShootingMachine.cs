/*
 * Turns itself toward lookTarget every frame. Shoot clones a random shootObject template at the
 * template's position, pushes it along this object's forward axis with force and spins it with a
 * random torque. In DebugMode a mouse click fires.
 */
using UnityEngine;

public class ShootingMachine : MonoBehaviour {
	/// <summary>
	/// 발사체
	/// </summary>
	public GameObject[] shootObject;
	/// <summary>
	/// 발사체의 힘
	/// </summary>
	public float force;
	/// <summary>
	/// 발사체의 방향
	/// </summary>
	public Transform lookTarget;
	/// <summary>
	/// 발사체의 회전력
	/// </summary>
	public Vector3 tourque;
	/// <summary>
	/// 디버그 모드
	/// </summary>
	public bool DebugMode;
	void Start () {
	
	}	
	void Update () {
		transform.LookAt(lookTarget);
		if(Input.GetMouseButtonDown(0)&&DebugMode){
			Shoot();
		}
	}
	void Shoot(){
		int rnd=0;
		if(shootObject.Length>1){
			rnd=Random.Range(0,shootObject.Length);
		}
		GameObject shot=Instantiate(shootObject[rnd]) as GameObject;
		shot.SetActive(true);
		shot.transform.position=shootObject[rnd].transform.position;
		shot.rigidbody.useGravity=true;
		shot.rigidbody.AddForce(transform.forward*force);
		Vector3 rndTourque;
		// Each torque axis is drawn evenly within plus or minus that tourque component, so
		// tourque.x 5 gives -5 to 5.
		rndTourque.x=Random.Range(-tourque.x,tourque.x);
		rndTourque.y=Random.Range(-tourque.y,tourque.y);
		rndTourque.z=Random.Range(-tourque.z,tourque.z);
		shot.rigidbody.AddTorque(rndTourque);
	}
}
