/*
 * Moves fruit from plates to a shared area one at a time: each MovingStart hides the next plate
 * fruit, shows that fruit type's travelling object for time_move seconds, then reveals the
 * matching shared fruit.
 */
using UnityEngine;
using System.Collections;

public class ShowGameObject_003_c2 : MonoBehaviour {
	
	public GameObject[]		plate_fruits = new GameObject[8];
	public GameObject[]		shared_frouts = new GameObject[8];

	public GameObject		pritevio_strawberry;
	public GameObject		pritevio_grape;
	public GameObject		pritevio_watermelon;
	public GameObject		pritevio_lemon;
	public float			time_move;

	public int				curState;

	void Start () {
		
	}
	
	void Update () {
	
	}

	void MovingStart()
	{
		if( curState >= plate_fruits.Length)
		{
			Debug.Log("curState >= plate_fruits.Length");
			return;
		}

		StartCoroutine("MoveActionStart");
	}

	IEnumerator MoveActionStart()
	{
		int idx = curState;
		curState++;
		plate_fruits[idx].SetActive(false);

		// Plates come in pairs per fruit type: idx 0 and 1 use the strawberry, 2 and 3 the grape,
		// and idx 5 gives 5 / 2 = 2, the watermelon.
		switch( idx / 2)
		{
		case 0: pritevio_strawberry.SetActive(true);	break;
		case 1: pritevio_grape.SetActive(true);		break;
		case 2: pritevio_watermelon.SetActive(true);	break;
		case 3: pritevio_lemon.SetActive(true);		break;
		}

		yield return new WaitForSeconds(time_move);

		switch( idx / 2)
		{
		case 0: pritevio_strawberry.SetActive(false);	break;
		case 1: pritevio_grape.SetActive(false);		break;
		case 2: pritevio_watermelon.SetActive(false);	break;
		case 3: pritevio_lemon.SetActive(false);		break;
		}
		shared_frouts[idx].SetActive(true);

		// curState was incremented before the wait, so a MovingStart call during the wait uses the next index.
	}
}
