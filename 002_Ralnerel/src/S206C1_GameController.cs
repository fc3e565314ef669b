/*
 * Runs a timed round. On start it triggers the start item, and a later ActionStart message sets
 * the shared static bPlaying flag that the other scripts poll. While play is on, a countdown from
 * autoEndDelayTime fires the auto-end item, and reaching successTotalStep successes fires the end
 * item instead. Both endings clear bPlaying and destroy the children of removeObj.
 */
using UnityEngine;

public class S206C1_GameController : MonoBehaviour
{
	
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject endActionItem;
	public GameObject autoEndActionItem;
	public Transform removeObj;
	
	public static bool bPlaying = false;
	public float autoEndDelayTime = 180f;
	float limitTime;
	
	public int successTotalStep = 3;
	int curSuccessStep;
	
	// Use this for initialization
	void Start ()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		
		limitTime = autoEndDelayTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!bPlaying)
			return;
		
		limitTime -= Time.deltaTime;
		if (limitTime < 0.0f) {
			bPlaying = false;
			
			autoEndActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			Remove();
		}
	}
	
	void SuccessStep() {
		curSuccessStep++;
		// This is an equality check and FailStep can lower the count, so the count must climb back
		// to exactly successTotalStep. With 3 steps, the sequence 1, 2, 1, 2, 3 ends the round.
		if (curSuccessStep == successTotalStep) {
			bPlaying = false;			
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			Remove();
		}
	}
	
	void FailStep() {
		curSuccessStep--;
	}
	
	void ActionStart() {
		bPlaying = true;
	}
	
	void Remove() {
		for (int i=0; i< removeObj.childCount; i++) {
			Destroy(removeObj.GetChild(i).gameObject);
		}
	}
}
