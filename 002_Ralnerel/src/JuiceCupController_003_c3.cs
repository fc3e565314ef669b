/*
 * Fills a juice cup on request: PourJuice waits delayTime, activates the juice object and scales
 * it to maxScale over pourTime, while ShowSlices reveals the slices.
 */
using UnityEngine;
using System.Collections;

public class JuiceCupController_003_c3 : MonoBehaviour {

	public GameObject		juice;
	public GameObject		slices;
	public float			pourTime;
	public float			delayTime;
	public Vector3			maxScale;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void PourJuice()
	{
		StartCoroutine("PourProcess");
	}

	void ShowSlices()
	{
		slices.SetActive(true);
	}

	/// <summary>
	/// The juice stays hidden until the delay ends; with delayTime 0.5 and pourTime 1 the cup is
	/// full 1.5 s after PourJuice.
	/// </summary>
	IEnumerator PourProcess()
	{
		yield return new WaitForSeconds(delayTime);

		juice.SetActive(true);
		Pouring();
	}

	void Pouring()
	{
		ITweenScaleUpTo(juice, maxScale, pourTime, 0f);
	}

	//스케일 업함수 + 함수호출
	public void		ITweenScaleUpTo(GameObject v_obj, Vector3 v_scale, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.ScaleTo(v_obj, 
		               iTween.Hash("scale",v_scale,
		            "time", v_time,
		            "delay", v_delay,
		            "oncomplete", v_fName,
		            "oncompletetarget", v_fTarget));
	}

	//스케일업 함수
	public void		ITweenScaleUpTo(GameObject v_obj, Vector3 v_scale, float v_time, float v_delay)
	{
		iTween.ScaleTo(v_obj, 
		               iTween.Hash("scale",v_scale,
		            "time", v_time,
		            "delay", v_delay));
	}
}
