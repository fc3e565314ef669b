/*
 * Handles mouse or touch presses on a music box scene. While touch is enabled, a press spawns
 * touchEff under the pointer and activates handlingOnceScene, and holding the button keeps it
 * active. Other methods, called by name, tween blackPlane, rotate npcJack and toggle input.
 */
using UnityEngine;

public class MusicBoxTouchAndDragCon_103_C2 : MonoBehaviour 
{
	public GameObject npcJack;
	public GameObject blackPlane;
	public GameObject handlingOnceScene;
	public GameObject touchEff;	// 터치 클릭 이펙트
	public Transform blackPlaneDownPos;
	public Transform blackPlaneUpPos;
	public Camera cam2d;

	private bool isTouchEnable		= false;
	private bool isDrag				= false;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			isDrag = true;
            // Projects the pointer at the depth touchEff has in cam2d's screen space, so the clone
            // appears on the effect's own plane.
            GameObject tempObj              = Instantiate(touchEff, cam2d.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam2d.WorldToScreenPoint(touchEff.transform.position).z)), touchEff.transform.rotation) as GameObject;
            tempObj.SetActive                   (true);

			if(!handlingOnceScene.activeSelf)
			{
				handlingOnceScene.SetActive(true);
			}
		}
		else if(Input.GetMouseButton(0) && isDrag)
		{
			// Reactivates the scene if it turned itself off during the drag.
			if(!handlingOnceScene.activeSelf)
			{
				handlingOnceScene.SetActive(true);
			}
		}
		else if(Input.GetMouseButtonUp(0) && isDrag)
		{
			isDrag = false;

		}
	}

	void DownBlackPlane()
	{
		iTween.MoveTo(blackPlane,iTween.Hash("position",blackPlaneDownPos,"time",0.5f));
	}

	void UpBlackPlane()
	{
		iTween.MoveTo(blackPlane,iTween.Hash("position",blackPlaneUpPos,"time",0.5f));
	}

	void TurnJack()
	{
		iTween.RotateBy(npcJack,iTween.Hash("y",0.6527778f,"time",0.5f));
	}

	void SetIsTouchEnable()
	{
		isTouchEnable = true;
	}
	void SetIsTouchDisable()
	{
		isTouchEnable = false;
		// Also ends any drag, so held-button frames no longer reactivate the scene.
		isDrag = false;
	}
}
