/*
 * While the mouse button is held over one of checkItem, target and brush follow the pointer, but
 * only after StartDrag opens input. During the drag the brush's z angle swings between
 * defaultRotation - plusRotation and defaultRotation + plusRotation at rotationSpeed degrees per
 * second. Releasing the button or calling StopDrag sets the angle back to 0.
 */
using UnityEngine;

public class s205C2_Drawing_brush : MonoBehaviour 
{
	public Camera cam;
	public Camera ui_cam;

	public GameObject[] checkItem;
	public GameObject brush;
	public GameObject target;
	
	
	private bool bDragEnable;
	private bool bActionStart;
	
	public float defaultRotation = 35f;
	public float plusRotation = 5f;
	public float rotationSpeed = 20f;
	
	/// <summary>
	/// Current swing angle, starting at the same 35 as the default defaultRotation.
	/// </summary>
	private float rotationValue = 35f;
	
	private bool bBrushRight =true;
	
	private Ray ray;
	private RaycastHit hit;
	private MeshCollider targetMeshCollider;
	
	private Vector3 pos_origin;
	void Start ()
	{
		pos_origin = target.transform.position;
	}
	
	void Update ()
	{
		if(bActionStart == false) return;
		
		// Each frame the button is held, the brush snaps to defaultRotation, and the drag block
		// below then overwrites it with rotationValue.
		if(Input.GetMouseButton(0) && CheckPressItem())
		{
			bDragEnable = true;
			brush.transform.eulerAngles =new Vector3(0f, 0f, defaultRotation);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			bDragEnable = false;
			
			brush.transform.eulerAngles =new Vector3(0f, 0f, 0f);
			
		}
		
		if( bDragEnable && CheckPressItem())
		{
			// A depth of -z of the camera puts the point on world z = 0 for a camera on the z axis
			// looking toward +z; z is then replaced by the target's depth.
			Vector3 worldPos = ui_cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -ui_cam.transform.position.z));
			
			Vector3 targetPos = new Vector3(worldPos.x, worldPos.y , target.transform.position.z);
			
			target.transform.position = targetPos;
			brush.transform.position = targetPos;
			
			// With the defaults 35±5, going above 40 turns the swing downward and going below 30
			// turns it upward; at 20°/s a sweep takes about 0.5 s.
			if(rotationValue > defaultRotation + plusRotation)
			{
				bBrushRight =true;
			}
			else if(rotationValue < defaultRotation - plusRotation)
			{
				bBrushRight = false;
			}
				
				
			if( bBrushRight ==true)
				rotationValue -= rotationSpeed * Time.deltaTime;
			else
				rotationValue += rotationSpeed * Time.deltaTime;
			
			brush.transform.eulerAngles =new Vector3(0f, 0f, rotationValue);
		}
		
		
	}
	
	//선택아이템을 드레그 했는지 검색
	private bool CheckPressItem()
	{
		RaycastHit hit;
      	Ray ray = cam.ScreenPointToRay(Input.mousePosition);
      	// The ray reaches only 20 units, and a hit counts only if it is one of checkItem.
      	if (Physics.Raycast (ray, out hit, 20)) 
      	{
			if (Time.timeScale == 0f) return false;
			
			for(int i =0 ; i < checkItem.Length; i++)
			{
				
				if(checkItem[i]== hit.transform.gameObject)
				{
					return true;
				}
				
			}
		}
		return false;
	}

	private void StartDrag()
	{
		bActionStart = true;
	}
	
	/// <summary>
	/// Clears both flags, so dragging stops even while the button is held.
	/// </summary>
	private void StopDrag()
	{
		bActionStart = false;
		
		bDragEnable = false;
		
		brush.transform.eulerAngles =new Vector3(0f, 0f, 0f);
			
	}
		
}
