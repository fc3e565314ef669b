using UnityEngine;

public class screenSizeChangeMgr_115c3 : MonoBehaviour {
	private Vector3	localPos;
	private Vector2 scrSize;
	private Vector3 UILeftPosOrigin;
	
	public GameObject UILeftPos;
	
	// 창의 모드에 따라 카메라 사이에 제대로 연결되지 않는 UI 위치를 보정시킴
	void ActionStart(){
		localPos = UILeftPos.transform.position;	// UILeftPos는 원근법을 가지고 있는 카메라위에 일직선으로 배치되어 있어야 한다.
		UILeftPosOrigin = UILeftPos.transform.position;
		
		float ratio = (float)Screen.width/(float)Screen.height;
		
		localPos = new Vector3(1.2f*ratio*localPos.x,localPos.y,localPos.z);		
		
		if(ratio>=1.2 && ratio<1.4){
			localPos.x += 0.5f;
		}
		iTween.MoveTo(this.gameObject,localPos,0.5f);
		// Only the local copy is reset; the UILeftPos object itself is never moved.
		localPos = UILeftPosOrigin;
	}
}
