/*
 * PlayZoom scales the object up over one second and flashes overIcon for half a second when that
 * finishes. A second tween, delayed 1.5 seconds, returns it to its starting scale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZoomInOutIcon : MonoBehaviour {

	public GameObject	overIcon;
	private Vector3		defaultScale;
	
	private Vector3 		zoomInScale;
	private bool			zoomIn = true;
	private bool			zoomOut;


	public void Start () 
	{
		defaultScale = gameObject.transform.localScale;
		
		// The zoomed scale is 1.3 times the Start scale on each axis; for example, (1,1,1) becomes
		// (1.3,1.3,1.3).
		zoomInScale = defaultScale;
		zoomInScale.x *= 1.3f;
		zoomInScale.y *= 1.3f;
		zoomInScale.z *= 1.3f;
	}
	
	public void Update () 
	{
		
	}
	public void PlayZoom()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale",zoomInScale,"time",1,"delay",0,"oncomplete","onOverIcon","oncompletetarget",gameObject));
		iTween.ScaleTo(gameObject,iTween.Hash("scale",defaultScale,"time",1,"delay",1.5f));
		
		
	}
	
	
	
	public IEnumerator onOverIcon()
	{
		overIcon.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		overIcon.SetActive(false);
	}
}
