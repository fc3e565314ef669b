using UnityEngine;
using System.Collections;

/// <summary>
/// Removes its object after fLifeTime seconds, or once it has no children when isCheckChild is set.
/// </summary>
public class EP004_C1_AutoDestory : MonoBehaviour {

	/// 자식체크..
	public bool		isCheckChild = false;
	/// 시간체크..
	public bool			isCheckTime = true;
	/// 지연시간 있는경우..
	public float 		fLifeTime = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
		if( isCheckTime == true)
		{
			StartCoroutine("LiftTimeCoroutine");
		}
	}
	
	IEnumerator LiftTimeCoroutine( )
	{
		yield return new WaitForSeconds(fLifeTime);
		
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( isCheckChild == true)
		{
			// With isCheckChild on, an object that starts with no children is removed on its first
			// frame.
			if( transform.childCount <= 0)
			{
				Destroy(gameObject);
			}
		}
	}
}
