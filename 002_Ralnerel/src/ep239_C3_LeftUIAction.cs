/*
 * Slides the object to the left or right screen edge it starts nearer to, inset by half its
 * rendered width plus offsetXPos, and repeats the slide on each activation. On first activation
 * OnEnable runs before Start, so that move targets the zero point.
 */
using UnityEngine;

public class ep239_C3_LeftUIAction : MonoBehaviour
{
	public float offsetXPos = 0;
	public Camera cam;
	private Vector3 itemBackSettingWorldPoint;

	private void OnEnable()
	{
		Debug.Log("OnEnable");
		iTween.Stop(this.gameObject);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", itemBackSettingWorldPoint, "time", 1.5f));
	}
	void Start()
	{
		Vector3 pos = cam.WorldToScreenPoint(transform.position);
		itemBackSettingWorldPoint = Vector3.zero;
		// Screen.width / 2 is integer division; for example, at width 1080 an x of 300 picks the
		// left edge.
		if (pos.x < Screen.width / 2)
		{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(0, pos.y, pos.z)) + cam.transform.right * (this.renderer.bounds.size.x / 2 + offsetXPos);
		}
		else
		{
			itemBackSettingWorldPoint = cam.ScreenToWorldPoint(new Vector3(Screen.width, pos.y, pos.z)) - cam.transform.right * (this.renderer.bounds.size.x / 2 + offsetXPos);
		}
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", itemBackSettingWorldPoint, "time", 1.5f));
	}
	void Update()
	{

	}
}
