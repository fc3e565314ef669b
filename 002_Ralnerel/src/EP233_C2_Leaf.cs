/*
 * Animates one leaf. DropLeaf shakes LeafObj; when the shake finishes, the leaf is rotated and
 * moved to DropPoint's pose, and then it is deactivated. Each stage starts the next through iTween
 * oncomplete callbacks aimed at this object. The other methods switch optional select and complete
 * effect objects, and do nothing when those are unassigned.
 */
using UnityEngine;

public class EP233_C2_Leaf : MonoBehaviour
{
	public GameObject LeafObj;
	public GameObject SE_Shake;
	public GameObject DropPoint;
	public Vector3 ShakeAngle = new Vector3(0,0,0);
	public float ShakeTime = 0.5f;
	public float DropTime = 1.0f;
	public string DropEaseType = "easeInQuad";

	public GameObject SelectEffObj;
	public GameObject CompleteEffObj;

	void Start()
	{
	}

	void Update()
	{
	}

	public void DropLeaf()
	{
		if( SE_Shake != null ) SE_Shake.SetActive(true);
		// oncompletetarget is this object, so ShakeLeafComplete is found on this component even
		// though the tween runs on LeafObj.
		iTween.ShakeRotation( LeafObj, iTween.Hash("amount",ShakeAngle, "time",ShakeTime,"oncomplete", "ShakeLeafComplete","oncompletetarget", gameObject) );
	}

	void ShakeLeafComplete()
	{
		iTween.RotateTo(LeafObj, iTween.Hash("rotation",DropPoint.transform,"time",DropTime,"easetype", DropEaseType));
		// Only the move carries the callback. Both tweens use DropTime, so rotation and position
		// arrive together before the leaf is hidden.
		iTween.MoveTo(LeafObj, iTween.Hash("position",DropPoint.transform,"time",DropTime,"easetype",DropEaseType,"oncomplete", "DropLeafComplete","oncompletetarget", gameObject));
	}

	void DropLeafComplete()
	{
		// Deactivating LeafObj is the last stage of the drop.
		LeafObj.SetActive(false);
	}

	public void ShowSelectEff()
	{
		if( SelectEffObj != null )
		{
			Debug.Log("ShowSelectEff");
			SelectEffObj.SetActive(true);
		}
	}

	public void HideSelectEff()
	{
		if( SelectEffObj != null )
		{
			SelectEffObj.SetActive(false);
		}
	}

	public void ShowCompleteEff()
	{
		if( CompleteEffObj != null )
		{
			CompleteEffObj.SetActive(true);
		}
	}

	public void HideCompleteEffObj()
	{
		if( CompleteEffObj != null )
		{
			CompleteEffObj.SetActive(false);
		}
	}
}
