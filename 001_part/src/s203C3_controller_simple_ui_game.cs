/*
 * Runs a pick-the-right-item check. Start plays the intro action. A release of the first touch on
 * Android or iOS, or of the left mouse button elsewhere, is raycast up to 100 units. The hit
 * object is looked up in checkItems, and a wrong pick starts that item's fail action while the
 * pick at correctIndex starts the success action.
 */
using UnityEngine;

public class s203C3_controller_simple_ui_game : MonoBehaviour {

	public int correctIndex;
	
	public Camera cam;
	public GameObject[] checkItems;
	
	// 정답 액션
	public GameObject successActionItem;
	// 실패 액션
	public GameObject[] failActionItem;
	// 시작 액션
	public GameObject startActionItem;
	// 끝 액션
	public GameObject endActionItem;
		
	void Start () {
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	private Ray ray;		
	private RaycastHit hit;
	 
	void Update () 
	{
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Only the first touch is read, and a cancelled touch counts the same as a lift.
			if(Input.touchCount>0)
				
				if(Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
			{		
				ray = cam.ScreenPointToRay(Input.touches[0].position);
				if(Physics.Raycast(ray,out hit,100))
				{
					if(Time.timeScale == 0) {
						return;	
					}
					
		            CheckProcess(hit);
				}
			}
		}
		
		else

		if(Input.GetMouseButtonUp(0)) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100)) {
				if(Time.timeScale == 0) {
					return;	
				}
				
				CheckProcess(hit);
			}
		}
	}
	
	public void CheckProcess(RaycastHit hit) {
		
		int selectIndex = GetSelectIndex(hit.transform.gameObject);
				
		// failActionItem is indexed by the picked slot, so it needs an entry for every wrong index
		// in checkItems; objects not in checkItems do nothing.
		if (selectIndex != -1)
			if (selectIndex != correctIndex)
				failActionItem[selectIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			else 
				successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	public int GetSelectIndex(GameObject col) {
		int selectIndex = -1;
		// The scan does not stop early, so if an object appears twice the last index wins; -1
		// means not found.
		for (int i = 0 ;i < checkItems.Length; i++)
			if (col == checkItems[i])
				selectIndex = i;
		
		return selectIndex;
	}
	
	void Main () {
	
	}
}
