/*
 * Spins every target continuously. ActionStart runs ActionPlay at once and repeats it every
 * oncePlayTime. Each call starts an iTween RotateBy of one full turn, about the axis named by the
 * axis string, lasting one period.
 */
using UnityEngine;

public class Ep139C301_RandomRotate : MonoBehaviour {

	public GameObject[] target;
	public float oncePlayTime = 1f;
	public float rotateAmount = 0.3f;

	public string axis;
	
	public iTween.EaseType easetype;

	Vector3[] originRotate;
	float[] amount;
	
	void Start () {
		originRotate = new Vector3[target.Length];
		amount = new float[target.Length];
	}
	
	void Update () {

	}

	void ActionStart()
	{
		InvokeRepeating("ActionPlay", 0f, oncePlayTime);

		for( int i = 0 ; i < target.Length ; i++ )
		{
			originRotate[i] = target[i].transform.eulerAngles;
		}
	}

	void ActionPlay()
	{
		for( int i = 0 ; i < target.Length; i++ )
		{
			iTween.RotateBy(target[i], iTween.Hash( axis, 1, "time", oncePlayTime, "easetype", easetype ));
		}
	}

	void ActionStop()
	{
		// Only stops future calls; a rotation tween already running still finishes its turn.
		CancelInvoke( "ActionPlay" );
	}
}
