// A hen of the 220C2 game: rests, then sits on its nest and lays an egg there once the nest is empty; a touch shoos it off.
using UnityEngine;
using System.Collections;

public class ChickenBehavior_220C2 : MonoBehaviour {

	public NestController_220C2 NestController;
	public int chickenIndex;
	public int nestIndex;
	public float restTime = 3.0f;
	public float sitTime = 2.0f;

	public void TutorialMode()
	{
		NestController.LayEgg(nestIndex);
	}

	public void ChickenLoopStart()
	{
		StartCoroutine("ChickenLoop");
	}

	public void interruptAction()
	{
		StopCoroutine("ChickenLoop");
		NestController.LeaveNest(nestIndex);
		StartCoroutine("ChickenLoop");
	}

	IEnumerator ChickenLoop()
	{
		while (true)
		{
			yield return new WaitForSeconds(restTime);
			if (!NestController.isInEgg[nestIndex])
			{
				NestController.SitOnNest(nestIndex, chickenIndex);
				yield return new WaitForSeconds(sitTime);
				NestController.LayEgg(nestIndex);
				NestController.LeaveNest(nestIndex);
			}
		}
	}
}
