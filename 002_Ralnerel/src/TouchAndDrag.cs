/*
 * Static touch queries that read only the newest touch, the one at index touchCount - 1.
 */
using UnityEngine;

/// <summary>
/// Touch and drag.
/// </summary>
public class TouchAndDrag : SHGameBase
{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		public static Vector3 GetScreenPoint ()
		{
				// Needs touchCount above zero; the shown callers check IsTouchDown or IsTouchDrag
				// first.
				return Input.GetTouch (Input.touchCount - 1).position;
		}
	
		public static bool IsTouchDown ()
		{
				if (Input.touchCount > 0) {
						if (Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Began)
								return true;
				}
				return false;
		}
	
		public static bool IsTouchDrag ()
		{
				// Counts a stationary finger as a drag.
				if (Input.touchCount > 0 && Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Moved || Input.touchCount > 0 && Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Stationary)
						return true;
				return false;
		}
	
		public static bool IsTouchUp ()
		{
				if (Input.touchCount > 0) {
						if (Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Ended)
								return true;
				}
				return false;
		}
}
