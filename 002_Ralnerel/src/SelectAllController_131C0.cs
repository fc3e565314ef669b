/*
 * Lets the player touch each of several objects once: a hit on selectObj[i] disables its collider,
 * hides waitEff[i], plays actionScene[i] and closes input. ClickEnable reopens input and, once
 * every object has been touched, shows the completion scene instead.
 */
using UnityEngine;

public class SelectAllController_131C0 : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Number of objects touched so far; ClickEnable compares it with selectObj.Length.
	/// </summary>
	private int cnt;
	public Camera cam;
	
	public bool bStart;
	public GameObject[] selectObj;
	public GameObject[] actionScene;
	public GameObject completeScene;
	public GameObject[] waitEff;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {

	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(bStart)
		{
			ClickCheck();
		}
	}
	
	private void ClickCheck()
	{
		// SHGameBase.GetTouch fills ray from the current touch; the raycast reaches 100 units.
		if (SHGameBase.GetTouch(cam, out ray))
		{
	        if (Physics.Raycast(ray, out hit, 100)) 
			{
				for(int i = 0; i < selectObj.Length; i++)
				{
					if(hit.transform.gameObject == selectObj[i])
					{
						hit.transform.gameObject.collider.enabled = false;
						waitEff[i].SetActive(false);
						actionScene[i].SetActive(true);
						cnt++;
						bStart = false;
					}
				}
				
			}
		}
	}
	
	private void ClickEnable()
	{
		bStart = true;
		
		if(cnt == selectObj.Length)
		{
			ClickDisable();
			completeScene.SetActive(true);
		}
	}
	
	private void ClickDisable()
	{
		bStart = false;
	}
}
