/*
 * Slides this object up into view and back down. Awake parks it 6 units below the bottom-center of
 * the UICamera view. ShowTalk2D raises it 6 units over 0.5 seconds. HideTalk2D cancels any running
 * tween, waits half a second, then lowers it 6 units. Both report 1 second.
 */
using System.Collections;
using UnityEngine;
using Facebook;

public class EP225_C2_Talk2D : MonoBehaviour
{
	public Camera UICamera;
	GameObject child;
	Vector3 DefaultPosition;
	void Awake()
	{
		child = transform.GetChild(0).gameObject;
		DefaultPosition = UICamera.ViewportToWorldPoint(new Vector3(0.5f,0,0.5f));
		transform.position = new Vector3(DefaultPosition.x,DefaultPosition.y-6, transform.position.z);
	}
	public float ShowTalk2D()
	{
		StartCoroutine("Talking");
		return 1f;
	}
	IEnumerator Talking()
	{
		iTween.MoveAdd(this.gameObject,iTween.Hash("y",6f,"time",0.5f));
		yield return new WaitForSeconds(1f);
	}
	
	public float HideTalk2D()
	{
		iTween.Stop(this.gameObject);
		StartCoroutine("StopTalk");
		return 1f;
	}
	IEnumerator StopTalk()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.MoveAdd(this.gameObject,iTween.Hash("y",-6f,"time",0.5f));
		yield return new WaitForSeconds(0.5f);
	}
}
