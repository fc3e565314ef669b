/*
 * Moves guide objects one at a time to a shared spot and back. PlayGuideMode sends the current
 * item to moveTransform, and StopGuideMode returns it to the position saved in Start and advances
 * curIndex, so each item is used once, in array order.
 */
using UnityEngine;

public class Ep137C1_GuideMoveController : MonoBehaviour {

	public GameObject[] guideItem;
	public Transform	moveTransform;
	
	public AudioSource moveSound;
	
	private Vector3[] originPos;
	
	private int curIndex;
	
	// Use this for initialization
	void Start () {
		Init();	
	}
	
	void Init()
	{
		originPos = new Vector3[guideItem.Length];
		for( int i = 0; i< guideItem.Length; i++)
		{
			originPos[i] = guideItem[i].transform.position;
		}
	}
	
	/// <summary>
	/// 가이드 이동을 시작함.
	/// </summary>
	void PlayGuideMode()
	{
		// Once curIndex passes the last item, both calls do nothing.
		if(curIndex < 0 || curIndex >= guideItem.Length)
			return;
		
		if(moveSound != null)
			moveSound.Play();
	
		iTween.MoveTo(guideItem[curIndex], iTween.Hash("position" , moveTransform.position));
	}
	
	/// <summary>
	/// 가이드를 원래 위치로 돌림.
	/// </summary>
	void StopGuideMode()
	{
		if(curIndex < 0 || curIndex >= guideItem.Length)
			return;
	
		iTween.MoveTo(guideItem[curIndex], iTween.Hash("position" , originPos[curIndex]));
		
		curIndex++;
	}
}
