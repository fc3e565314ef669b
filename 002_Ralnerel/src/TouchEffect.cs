/*
 * Spawns a touch animation prefab under this object wherever a mouse button or touch is released,
 * and destroys each copy one second later. TouchDisable and TouchEnable switch spawning off and
 * on, but copies already spawned are still destroyed.
 */
using UnityEngine;
using System.Collections;

public class TouchEffect : MonoBehaviour {
	
	private UICamera camj;
	bool isTouch = true;
	
	void Start()
	{
		camj = PlatformUiCamera.Instance.GetComponent<UICamera> ();
	}
	
	void Update()
	{
		if (isTouch)
		{
			// Mouse input takes precedence, so touches are ignored whenever the UI camera has
			// mouse input enabled.
			if(camj.useMouse)
			{
				if(Input.GetMouseButtonUp(0))
				{
					GameObject effect = Instantiate(Resources.Load("Animation/ObbevoTouchAnimation")) as GameObject;
					effect.transform.parent = transform;
					effect.transform.localScale = Vector3.one;
					
					// The Camera on this same GameObject converts the screen position to world
					// space.
					effect.transform.position = camera.ScreenToWorldPoint(Input.mousePosition);
					
					// Starting the coroutine by name passes the effect as its single argument.
					StartCoroutine("AutoDistory",effect);
				}
			}
			else if(camj.useTouch)
			{
				if(Input.touchCount > 0)
				{
					// Every touch that ends in this frame gets its own effect.
					for(int i=0; i<Input.touchCount;i++)
					{
						if(Input.GetTouch(i).phase == TouchPhase.Ended)
						{
							GameObject effect = Instantiate(Resources.Load("Animation/ObbevoTouchAnimation")) as GameObject;
							effect.transform.parent = transform;
							effect.transform.localScale = Vector3.one;
							
							effect.transform.position = camera.ScreenToWorldPoint(Input.GetTouch(i).position);
							
							StartCoroutine("AutoDistory",effect);
						}
					}
				}
			}
		}
	}

	IEnumerator AutoDistory(GameObject obj)
	{
		yield return new WaitForSeconds(1);
		Destroy(obj);
	}

	public void TouchEnable()
	{
		isTouch = true;
	}
	
	public void TouchDisable()
	{
		isTouch = false;
	}
}
