/*
 * Shows and hides one object. ShowNumber activates ShowObj and spins it by vRotationRate turns
 * only when it is inactive, so repeated calls do not restart the spin; HideNumber only deactivates
 * an active ShowObj.
 */
using UnityEngine;

public class EP211_C3_ShowNumber : MonoBehaviour {
	public GameObject ShowObj;
	public Vector3 vRotationRate = Vector3.zero;
	public float fRotationTime = 0.5f;
	public string strRotateEaseType = "easeInQuad";

	// Use this for initialization
	void Start () {
	
	}

	public void ShowNumber()
	{
		if( ShowObj != null && !(ShowObj.activeSelf))
		{
			ShowObj.SetActive(true);
			iTween.RotateBy(ShowObj, iTween.Hash("amount", vRotationRate, "time", fRotationTime, "easetype", strRotateEaseType));
		}
	}

	public void HideNumber()
	{
		if( ShowObj != null && ShowObj.activeSelf)
		{
			ShowObj.SetActive(false);
		}
	}
}
