/*
 * Tweens MoveObj back to a recorded position and pulses ScaleObj between its recorded scale and an
 * enlarged one. The isScale flag keeps ChangeScale and DefaultScale from repeating.
 */
using UnityEngine;

public class EP241_C1_Game02_CleanScarf : MonoBehaviour {

	public GameObject MoveObj;
	public Vector3 vDefaultPosition = Vector3.zero;
	public float fMoveTime = 0.5f;
	public string strMoveEaseType = "easeInQuad";
	public GameObject SE_Move;

	public bool isScale = false;
	public GameObject ScaleObj;
	public Vector3 vDefaultScale = Vector3.one;
	public float fMaxScaleRate = 1.1f;
	public float fScaleTime = 0.5f;
	public string strScaleEaseType = "easeInQuad";
	public GameObject SE_Scale;

	void Start () {
		isScale = false;
		ResetPosition();
	}
	
	/// <summary>
	/// Called from Start; calling it later re-records the current position and scale as the new
	/// defaults.
	/// </summary>
	public void ResetPosition()
	{
		if(MoveObj!=null)
		{
			vDefaultPosition = MoveObj.transform.position;
		}
		
		if(ScaleObj!=null)
		{
			vDefaultScale = ScaleObj.transform.localScale;
		}
	}
	
	public void GoDefaultPosition()
	{
		if(SE_Move!=null)
		{
			SE_Move.audio.Play();
		}
		
		iTween.MoveTo
			(
				MoveObj,	
				iTween.Hash
				(
					"position",vDefaultPosition,
					"time",fMoveTime,
					"easetype",strMoveEaseType
				)
			);
	}

	public void ChangeScale()
	{
		// Repeat calls while enlarged do nothing, so the sound plays once per enlargement.
		if(!isScale)
		{
			isScale = true;
			
			if(SE_Scale!=null)
			{
				// Borrows SE_Scale's clip and plays it on this object's own AudioSource.
				audio.clip = SE_Scale.audio.clip;
				audio.Play();
			}

			// The target is relative to the recorded scale, e.g. (1,1,1) × 1.1 = (1.1,1.1,1.1), so
			// repeated pulses never compound.
			iTween.ScaleTo
				(
					ScaleObj,	
					iTween.Hash
					(
						"scale",vDefaultScale*fMaxScaleRate,
						"time",fScaleTime,
						"easetype",strScaleEaseType
					)
				);	
		}
	}

	public void DefaultScale()
	{
		if(isScale)
		{
			isScale = false;

			iTween.ScaleTo
				(
					ScaleObj,	
					iTween.Hash
					(
						"scale",vDefaultScale,
						"time",fScaleTime,
						"easetype",strScaleEaseType
					)
				);	
		}
	}

	public void HideGuideLine()
	{
		ScaleObj.SetActive(false);
	}
}
