/*
 * Swaps the renderer's material to show facial expressions. Slot 0 is the resting face and slot 1
 * serves both the talking flicker and StartSmall. Slot 2 is StartSad and slot 3 is StartAnger, so
 * face needs at least four entries. Each expression stops talking and reverts to slot 0 after half
 * a second.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class FaceAnimation_227C2 : MonoBehaviour
{
	public Material[] face;
	private bool isTalk;
	private int materialNumber;
	public FaceAnimation_227C2()
	{
	}
	public virtual void  Start()
	{
		// materialNumber is not assigned anywhere in this class, so this shows slot 0.
		transform.renderer.material = face[materialNumber];
	}
	public virtual void  FixedUpdate()
	{
		if (isTalk)
		{
			TalkAction();
		}
	}
	public virtual void  TalkAction()
	{
		// Int Random.Range gives 0 to 19, so about one fixed step in twenty starts a 0.2 s mouth
		// flicker.
		if (Random.Range(0, 20) == 0)
		{
			StartCoroutine(TalkOne());
		}
	}
	public virtual System.Collections.IEnumerator TalkOne()
	{
		transform.renderer.material = face[1];
		yield return new WaitForSeconds(0.2f);
		transform.renderer.material = face[0];
	}
	public virtual void  StartTalk()
	{
		isTalk = true;
	}
	public virtual void  StopTalk()
	{
		isTalk = false;
		StopExpression();
	}
	public virtual void  StartSmall()
	{
		isTalk = false;
		transform.renderer.material = face[1];
		Invoke("StopExpression", 0.5f);
	}
	public virtual void  StartSad()
	{
		isTalk = false;
		transform.renderer.material = face[2];
		Invoke("StopExpression", 0.5f);
	}
	public virtual void  StartAnger()
	{
		isTalk = false;
		transform.renderer.material = face[3];
		Invoke("StopExpression", 0.5f);
	}
	public virtual void  StopExpression()
	{
		transform.renderer.material = face[0];
	}
	public virtual void Main()
	{
	}
}
