/*
 * Each frame this adds a small sine-wave vertical bob to the object and eases toward it with a
 * random Slerp factor; Start picks a per-object phase speed from 2 to 4.
 */
using UnityEngine;

public class BalloonFloating_107_C3 : MonoBehaviour {

	private float	moveYSpeed;
	private float	moveYTime;

	void Start () {
	
		moveYSpeed = Random.Range(0f, 2f)+2;
	}
	
	// Update is called once per frame
	void Update () {
		float	zMove = Mathf.Sin (moveYTime)* 0.03f;
		Vector3 dest = this.gameObject.transform.position + new Vector3 (0f, zMove, 0f);
		
		transform.position = Vector3.Slerp(transform.position, dest, Random.value * Time.deltaTime * 10);
		
		moveYTime += moveYSpeed * Time.deltaTime;
	}
}
