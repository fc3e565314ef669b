/*
 * Bobs this object down and back up forever while it is enabled. Awake stores the rest scale and
 * position, and disabling stops the tweens and restores both.
 */
using UnityEngine;
using System.Collections;

//Stage3 당기기 UI 연출
public class ep142_C3_ArrowPointing : MonoBehaviour {

	void Awake()
	{
		DefaultScale = transform.localScale;
		DefaultPosition = transform.position;
	}

	Vector3 DefaultScale;
	Vector3 DefaultPosition;

	void Start()
	{
	}

	void OnEnable()
	{
		StartCoroutine("IdleAction");
	}

	IEnumerator IdleAction()
	{
		while(true)
		{
			// MoveAdd is relative, so each down-then-up pair comes back to where it started.
			iTween.MoveAdd(gameObject, iTween.Hash("y", -0.3f, "time", 0.5f));
			yield return new WaitForSeconds(0.5f);
			iTween.MoveAdd(gameObject, iTween.Hash("y", 0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			
			yield return null;
		}
	}

	void OnDisable()
	{
		StopCoroutine("IdleAction");
		iTween.Stop(gameObject);
		// Restoring position undoes any tween that was stopped halfway.
		transform.localScale = DefaultScale;
		transform.position = DefaultPosition;
	}
}
