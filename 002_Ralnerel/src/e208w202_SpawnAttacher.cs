/*
 * Attach clones the spawn object and then activates its named child effects one at a time, each
 * after its matching entry in delayTime.
 */
using UnityEngine;

public class e208w202_SpawnAttacher : MonoBehaviour
{
	public GameObject	spawn;
	public string[]		effect;
	public float[]		delayTime;

	int		curIndex;

	GameObject	clone;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	void Attach()
	{
		curIndex = 0;
		clone = Instantiate( spawn, spawn.transform.position, spawn.transform.rotation ) as GameObject;
		clone.SetActive( true );

		InvokeFunc();
	}

	void InvokeFunc()
	{
		if( curIndex >= effect.Length )
			return;

		// Each delay counts from the previous activation, not from Attach. For example, delays of
		// 0.5 and 1 activate the second effect 1.5 s after Attach.
		Invoke( "SetActiveEffect", delayTime[ curIndex ] );
	}

	void SetActiveEffect()
	{
		clone.transform.Find( effect[ curIndex ] ).gameObject.SetActive( true );
		curIndex++;
		InvokeFunc();
	}
}
