/*
 * Turns left-button mouse input into picking and dragging of scene objects and reports each step
 * to game_Controller through SendMessage. On a press with nothing held, a camera raycast picks a
 * Transform and sends HitObject. Unless that object's name is on the ignore list, it starts a
 * drag, recording the object's screen depth and its offset from the cursor. While dragging, the
 * object follows the cursor in world space, optionally slowed, clamped and frozen per axis. On
 * release it sends ActionObject, clears the held target and can lock input for coolTime seconds,
 * and Update keeps dragSound active only while a drag is in progress.
 */
using System;
using UnityEngine;

[Serializable]
public class Touch_Controller : MonoBehaviour
{
	private RaycastHit hit;

	private GameObject hitGameObject;

	private Ray ray;

	private Transform target;

	private Vector3 targetScreenPos;

	/// <summary>
	/// World-space gap between the object and the cursor at press time, so the object keeps its
	/// grip point instead of snapping its centre to the cursor.
	/// </summary>
	private Vector3 targetOffset;

	private bool onMouseDrag;

	/// <summary>
	/// Screen position used in the previous drag frame; it is the starting point for the slowed
	/// interpolation.
	/// </summary>
	private Vector3 oldMousePos;

	public GameObject game_Controller;

	public bool isTouchEnable;

	public bool dragMode;

	public bool dragFeedback;

	public Camera targetCamera;

	public float raycastDistance;

	/// <summary>
	/// Values below 1 make the object lag behind the cursor; 1 or more track the cursor directly.
	/// </summary>
	public float dragSlowSpeed;

	public AudioClip downSound;

	public AudioClip upSound;

	public GameObject dragSound;

	public float coolTime;

	public GameObject[] ignoreTouchObject;

	public GameObject[] ignoreDragObject;

	public bool freezeDragXaxis;

	public bool freezeDragYaxis;

	public bool freezeDragZaxis;

	public GameObject onlyTouchDragObject;

	public bool onlyTouchDrag;

	/// <summary>
	/// Each scope bound applies only when it is greater than zero, so a value of zero, or any
	/// negative value, leaves that side unclamped.
	/// </summary>
	public float scopeMaxX;

	public float scopeMinX;

	public float scopeMaxY;

	public float scopeMinY;

	public float scopeMaxZ;

	public float scopeMinZ;

	public Touch_Controller()
	{
		oldMousePos = Vector3.zero;
		isTouchEnable = true;
		dragMode = true;
		raycastDistance = 50f;
		dragSlowSpeed = 1f;
	}

	public virtual void Start()
	{
		target = null;
	}

	public virtual void Update()
	{
		if (Get_TouchEnable())
		{
			TouchListener();
		}
		if (dragSound != null && !dragSound.activeSelf && onMouseDrag == true)
		{
			dragSound.SetActive(true);
		}
		if (dragSound != null && !onMouseDrag)
		{
			dragSound.SetActive(false);
		}
	}

	public virtual void TouchListener()
	{
		if (null == Get_HitObject())
		{
			if (Input.GetMouseButtonDown(0))
			{
				ray = targetCamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit, raycastDistance))
				{
					// When restricted, a hit on any other object returns before a target is
					// stored, so the press is dropped entirely.
					if (onlyTouchDrag == true && onlyTouchDragObject.gameObject != hit.transform.gameObject)
					{
						return;
					}
					if ((bool)hit.transform)
					{
						Set_HitObject(hit.transform);
					}
					// Sent before the ignore check, so game_Controller hears about ignored objects
					// too.
					game_Controller.SendMessage("HitObject", Get_HitObject());
					bool isIgnored;
					if (null != Get_HitObject())
					{
						isIgnored = isIgnoreObject(Get_HitObject());
					}
					else
					{
						isIgnored = true;
					}
					if (!isIgnored)
					{
						onMouseDrag = true;
						if ((bool)downSound && hit.transform.gameObject.name != "check_Button")
						{
							audio.PlayOneShot(downSound);
						}
						// The target's depth in screen space is kept so that later
						// ScreenToWorldPoint calls stay on the same plane as the object.
						targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
						oldMousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
						targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
					}
					else
					{
						onMouseDrag = false;
					}
				}
				else
				{
					game_Controller.SendMessage("NULLHitObject");
				}
			}
		}
		else if ((bool)Get_HitObject() && Input.GetMouseButtonUp(0))
		{
			// An ignored object is still held as the target, with onMouseDrag false, so its
			// release also sends ActionObject.
			game_Controller.SendMessage("ActionObject", Get_HitObject());
			if ((bool)upSound)
			{
				audio.PlayOneShot(upSound);
			}
			onMouseDrag = false;
			Set_HitObject(null);
			// While touch is off, Update skips TouchListener entirely until the name-based Invoke
			// turns it back on after coolTime seconds.
			if (coolTime > 0f)
			{
				Disable_Touch();
				Invoke("Enable_Touch", coolTime);
			}
		}
		if ((bool)Get_HitObject() && onMouseDrag && dragMode && !isIgnoreDragObject(Get_HitObject()))
		{
			Vector3 mousePos = default(Vector3);
			// Example with dragSlowSpeed 0.5: previous x of 100 and cursor x of 200 give 150, so
			// the object closes half of the remaining gap each frame.
			if (!(dragSlowSpeed < 1f))
			{
				mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			}
			else
			{
				mousePos.x = oldMousePos.x + (Input.mousePosition.x - oldMousePos.x) * dragSlowSpeed;
				mousePos.y = oldMousePos.y + (Input.mousePosition.y - oldMousePos.y) * dragSlowSpeed;
				mousePos.z = targetScreenPos.z;
			}
			Vector3 dragPos = targetCamera.ScreenToWorldPoint(mousePos) + targetOffset;
			// The bounds apply to the offset-corrected world position, before any axis is frozen.
			if (scopeMaxX > 0f && dragPos.x > scopeMaxX)
			{
				dragPos.x = scopeMaxX;
			}
			if (scopeMinX > 0f && dragPos.x < scopeMinX)
			{
				dragPos.x = scopeMinX;
			}
			if (scopeMaxY > 0f && dragPos.y > scopeMaxY)
			{
				dragPos.y = scopeMaxY;
			}
			if (scopeMinY > 0f && dragPos.y < scopeMinY)
			{
				dragPos.y = scopeMinY;
			}
			if (scopeMaxZ > 0f && dragPos.z > scopeMaxZ)
			{
				dragPos.z = scopeMaxZ;
			}
			if (scopeMinZ > 0f && dragPos.z < scopeMinZ)
			{
				dragPos.z = scopeMinZ;
			}
			// Frozen axes keep the target's current coordinate. Each axis is written through a
			// copy because Transform.position is a struct property.
			if (!freezeDragXaxis)
			{
				Vector3 position = target.position;
				position.x = dragPos.x;
				target.position = position;
			}
			if (!freezeDragYaxis)
			{
				Vector3 position = target.position;
				position.y = dragPos.y;
				target.position = position;
			}
			if (!freezeDragZaxis)
			{
				Vector3 position = target.position;
				position.z = dragPos.z;
				target.position = position;
			}
			// Stores the possibly slowed position so the next frame interpolates from where the
			// object actually went, not from the raw cursor.
			oldMousePos = new Vector3(mousePos.x, mousePos.y, mousePos.z);
			if (dragFeedback)
			{
				game_Controller.SendMessage("DragObject", Get_HitObject());
			}
		}
	}

	/// <summary>
	/// Matches by GameObject name, so every object sharing a listed name is ignored, not only the
	/// listed instance.
	/// </summary>
	public virtual bool isIgnoreObject(Transform t)
	{
		if (ignoreTouchObject != null)
		{
			GameObject[] ignored = ignoreTouchObject;
			for (int i = 0; i < ignored.Length; i++)
			{
				if (ignored[i].name == t.gameObject.name)
				{
					return true;
				}
			}
		}
		return false;
	}

	public virtual bool isIgnoreDragObject(Transform t)
	{
		if (ignoreDragObject != null)
		{
			GameObject[] ignored = ignoreDragObject;
			for (int i = 0; i < ignored.Length; i++)
			{
				if (ignored[i].name == t.gameObject.name)
				{
					return true;
				}
			}
		}
		return false;
	}

	public virtual Transform Get_HitObject()
	{
		return this.target;
	}

	public virtual void Set_HitObject(Transform t)
	{
		this.target = t;
	}

	public virtual bool Get_TouchEnable()
	{
		return isTouchEnable;
	}

	public virtual void Set_TouchEnable(bool b)
	{
		isTouchEnable = b;
	}

	public virtual void Enable_Touch()
	{
		isTouchEnable = true;
	}

	/// <summary>
	/// Schedules re-enabling after time seconds and does not disable touch itself.
	/// </summary>
	public virtual void Enable_Touch(float time)
	{
		Invoke("Enable_Touch", time);
	}

	public virtual void Disable_Touch()
	{
		isTouchEnable = false;
	}

	public virtual void Disable_Prefabs()
	{
		gameObject.SetActive(false);
	}

	public virtual bool Get_OnMouseDrag()
	{
		return onMouseDrag;
	}

	/// <summary>
	/// Ends the current drag but leaves the target held, so the next release still sends
	/// ActionObject.
	/// </summary>
	public virtual void DisableDrag()
	{
		onMouseDrag = false;
	}

	public virtual void Enable_DragMode()
	{
		dragMode = true;
	}

	public virtual void Disable_DragMode()
	{
		dragMode = false;
	}

	public virtual bool Get_DragMode()
	{
		return dragMode;
	}

	public virtual void On_freezeDragYaxis()
	{
		freezeDragYaxis = true;
	}

	public virtual void Off_freezeDragYaxis()
	{
		freezeDragYaxis = false;
	}

	/// <summary>
	/// Restricts presses to this object until Null_OnlyTouchDragObject clears the flag; the stored
	/// reference itself stays.
	/// </summary>
	public virtual void Set_OnlyTouchDragObject(GameObject target)
	{
		onlyTouchDragObject = target;
		onlyTouchDrag = true;
	}

	public virtual void Null_OnlyTouchDragObject()
	{
		onlyTouchDrag = false;
	}

	public virtual void Main()
	{
	}
}
