/*
 * Animates a guide line's scale with iTween. Show pops it up from half size; hide shrinks it to
 * half and then deactivates it; strong and normal scale it to 110% or back. Each method first
 * stops the line's running tweens, so the new tween does not fight an old one.
 */
using UnityEngine;

public class EP230_C3_ViewerCollision : MonoBehaviour 
{
	public GameObject GuideLine;
	
	private Vector3 DefaultScale;
	// Use this for initialization
	void Start () 
	{
		// Records the scale that every animation returns to, so the guide line must start at its
		// resting size.
		DefaultScale = GuideLine.transform.localScale;
	}
	//--------------
	// Update is called once per frame
	//--------------
	void Update () 
	{
	}
	
	//---------------------PUBLIC METHOD------------------
	
	public void ShowGuideLine()
	{
		GuideLine.SetActive(true);
		iTween.Stop(GuideLine);
		GuideLine.transform.localScale = DefaultScale;
		iTween.ScaleFrom(GuideLine, DefaultScale * 0.5f, 0.3f);	
	}
	public void HideGuideLine()
	{
		iTween.Stop(GuideLine);
		iTween.ScaleTo(GuideLine, iTween.Hash("scale", DefaultScale * 0.5f, 
					"time", 0.3f, "oncomplete", "HideGuideLineComplete",
					"oncompletetarget", gameObject,
					"easetype", iTween.EaseType.linear));
	}
	
	private void HideGuideLineComplete()
	{
		GuideLine.SetActive(false);	
	}


	public void StrongGuideLine()
	{
		iTween.Stop(GuideLine);
		iTween.ScaleTo(GuideLine, DefaultScale * 1.1f, 0.5f);
	}
	
	public void NormalGuideLine()
	{
		iTween.Stop(GuideLine);
		iTween.ScaleTo(GuideLine, DefaultScale, 0.5f);
	}
	
	//-----------------------------------COLLISION METHOD-----------------------------------
	void OnTriggerEnter(Collider other)
	{
	}
	void OnTriggerStay(Collider other)
	{
	}
	
	void OnTriggerExit(Collider other)
	{
	}
}
