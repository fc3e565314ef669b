/*
 * Makes a crayon the player can pick up and drag to paint. DragStart, sent by the selection
 * manager, moves the parent to the pick-up spot and tilts the crayon; only when the tilt finishes
 * does RotateComplete allow dragging. While the mouse is held, the parent follows the pointer in y
 * and z, keeps its x, and the camera's painter is allowed to paint. DragStop moves it back to
 * where it started and blocks dragging again.
 */
using UnityEngine;

public class ReviewE202C3_Crayon : MonoBehaviour {

	public Color color;
	public int index;
	public GameObject parent;
	public GameObject guideHand;
	public float rotateAmount = 0.3f;

	bool bDragEnabled;
	bool bMousePress;
	Vector3 originPos;
	Vector3 dragStartBasicPos;
	Vector3 centerOffset;
	
	void Start()
	{
		originPos = parent.transform.position;
	}
	// Update is called once per frame
	void Update () {
		if(!bDragEnabled)
			return;

		if(bMousePress)
		{
			// Only y and z come from the pointer; x stays at the parent's, so the crayon moves in
			// a fixed plane.
			Vector3 currentMousePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
			Vector3 targetPosition = new Vector3(parent.transform.position.x, currentMousePosition.y, currentMousePosition.z);
			parent.transform.position = targetPosition;
		}
	}
	
	
	void OnMouseDown()
	{
		if(!bDragEnabled)
			return;
		bMousePress = true;
		// With its collider off, the crayon cannot catch the painter's ray, which must hit the
		// painted object first.
		collider.enabled = false;
		guideHand.SetActive(false);
		Vector3 currentMousePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
		Vector3 targetPosition = new Vector3(parent.transform.position.x, currentMousePosition.y, currentMousePosition.z);
		centerOffset = targetPosition - parent.transform.position;
		Camera.main.gameObject.GetComponent<ReviewE202C3_Painter>().paintable = true;
	}

	void OnMouseUp()
	{
		if(!bDragEnabled)
			return;

		bMousePress = false;
		collider.enabled = true;
		guideHand.SetActive(true);
		Camera.main.gameObject.GetComponent<ReviewE202C3_Painter>().paintable = false;
	}

	void DragStart()
	{
		iTween.MoveTo(parent, iTween.Hash("position", dragStartBasicPos, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
		// Dragging stays off until this tilt completes and RotateComplete runs.
		iTween.RotateBy(gameObject, iTween.Hash("z", rotateAmount, "time", 1f, "oncomplete", "RotateComplete", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutExpo));
	}

	void DragStop()
	{
		iTween.MoveTo(parent, iTween.Hash("position", originPos, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
		// Undoes the same tilt amount applied in DragStart.
		iTween.RotateBy(gameObject, iTween.Hash("z", -rotateAmount, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
		guideHand.SetActive(false);
		bDragEnabled = false;
		collider.transform.parent = transform;
	}

	void RotateComplete()
	{
		bDragEnabled = true;
		guideHand.SetActive(true);
	}
	public void SetDragStartBasicPos(Vector3 pos)
	{
		dragStartBasicPos = pos;
		Debug.Log("drag : " + dragStartBasicPos);
	}

	/// <summary>
	/// Returns this crayon's pick-up spot, which the manager then uses as the pick-up spot for
	/// the next crayon.
	/// </summary>
	public Vector3 GetDragStartBasicPos()
	{
		return dragStartBasicPos;
	}

	/// <summary>
	/// Reached through SendMessage from the selection manager when a click lands on no crayon; it
	/// snaps the parent to the pointer.
	/// </summary>
	void SetCurMousePosition()
	{
		Vector3 currentMousePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
		Vector3 targetPosition = new Vector3(parent.transform.position.x, currentMousePosition.y, currentMousePosition.z);
		parent.transform.position = targetPosition;
	}
}
