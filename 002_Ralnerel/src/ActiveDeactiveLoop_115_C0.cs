/*
 * Blinks obj while this component is enabled. The coroutine shows obj and plays this object's
 * audio, hides obj after duration seconds, waits again and restarts itself by name. Disabling
 * stops it and leaves obj shown.
 */
using System.Collections;

public class ActiveDeactiveLoop_115_C0 : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject obj;

	public float duration;

	public ActiveDeactiveLoop_115_C0()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private System.Collections.IEnumerator ActiveDeactiveLoop()
	{
		obj.SetActive(true);
		gameObject.audio.Play();
		yield return new UnityEngine.WaitForSeconds(duration);
		obj.SetActive(false);
		yield return new UnityEngine.WaitForSeconds(duration);
		StartCoroutine("ActiveDeactiveLoop");
	}

	private void OnEnable()
	{
		StartCoroutine("ActiveDeactiveLoop");
	}

	private void OnDisable()
	{
		obj.SetActive(true);
		StopCoroutine("ActiveDeactiveLoop");
	}
}
