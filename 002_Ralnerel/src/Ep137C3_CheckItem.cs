/*
 * Marks one answer choice and, when asked, pulses its scale. ZoomIn grows it to 1.1 times the
 * scale saved in Start, ZoomOut counts a pulse and shrinks it back, and each tween's completion
 * calls the other.
 */
using UnityEngine;

public class Ep137C3_CheckItem : MonoBehaviour {

	public GameObject	successEffect;
	
	public bool 		bCorrect;
	
	public int			scaleCount = 2;

	private Vector3		originScale;
	
	private int 		count;

	// Use this for initialization
	void Start () {
		originScale = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SuccessStep()
	{
		successEffect.SetActive(true);
	}
	
	void PlayTouchGuideAction()
	{
		ZoomIn();
	}
	
	void ZoomIn()
	{
		// With scaleCount 2 this gives two pulses of 0.5 seconds each; count is cleared so the
		// next guide can play again.
		if( count >= scaleCount)
		{
			count = 0;
			return;
		}	
		
		iTween.ScaleTo(gameObject, iTween.Hash( 
			                                   "scale", originScale * 1.1f,
			                                   "time", 0.25f , 
			                                   "oncomplete", "ZoomOut" , 
			                                   "oncompletetarget", gameObject,
			                                   "easetype", iTween.EaseType.easeOutQuad));
	}
	
	void ZoomOut()
	{	
		count++;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", originScale, "time", 0.25f ,"easetype", iTween.EaseType.easeInQuad, "oncomplete", "ZoomIn" , "oncompletetarget", gameObject));
	}
}
