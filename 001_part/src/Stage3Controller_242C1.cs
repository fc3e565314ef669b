/*
 * Runs a house-decorating stage through touch callbacks. HitObject picks up a "colorPaper(Clone)"
 * piece and asks the slot manager to create a slot object for its slot number. DragObject scales
 * the house up by 2% while the held piece is over a valid wall or roof area and restores it when
 * the piece leaves. ActionObject places the piece on the wall or on the left or right roof face,
 * or calls Fail to return it. The check button ends the stage only after more than 10 pieces are
 * placed, and the built wall and roof are kept across scene loads.
 */
using UnityEngine;

public class Stage3Controller_242C1 : MonoBehaviour {

	//슬롯 매니져
	public Touch_Controller touchController;
	public SlotManager_242C1 slotManager;
	public WaitingMessage waitingMessageObject;
	
	//전체 집 오브젝트
	public GameObject paperHouseWall;
	public GameObject paperHouseRoof;
	
	//데코레이션 위치 확인 변수
	public Transform wallRightTop;
	public Transform wallLeftDown;
	public Transform roofLeftCenter;
	public GameObject endStage;
	/// <summary>
	/// Three corners for each roof face triangle; index 1 also divides the left face from the
	/// right.
	/// </summary>
	public Transform[] roofLeftPoint;
	public Transform roofRightCenter;
	public Transform[] roofRightPoint;
	
	//붙은 종이 컨트롤
	public Transform makeWallObject;
	public Transform makeRoofObject;

	//게임 완료 버튼
	public Transform checkButtonEffect;
	
	//사운드
	public GameObject soundPaste;
	public GameObject soundFail;
	public GameObject soundSelect;
	public GameObject soundButton;
	
	private GameObject hitObject;
	
	/// <summary>
	/// Rises by one for each piece placed on the wall or roof; the check button needs at least 11.
	/// </summary>
	private int decoCount;
	
	//벽 및 기타 오브젝트 이동 속도
	public float moveSpeed = 0.1f;
	
	/// <summary>
	/// True while the house is scaled up, so scale changes happen only when the piece enters or
	/// leaves a valid area.
	/// </summary>
	private bool feedback;
	
	/// <summary>
	/// Captured in Start so that scaling up and restoring always work from the original size and
	/// never compound.
	/// </summary>
	private Vector3 paperHouseWallBaseScale;
	private Vector3 paperHouseRoofBaseScale;
	
	void Start(){
		paperHouseWallBaseScale = paperHouseWall.transform.localScale;
		paperHouseRoofBaseScale = paperHouseRoof.transform.localScale;
	}
	
	void Update () {
		
	}
	
	
	
	
	public void HitObject(Transform t){
		
		if(t != null){
			string objectName = t.transform.gameObject.name.ToString();
			
			switch(objectName){
				
			case "colorPaper(Clone)" :
				soundSelect.SetActive(true);
				hitObject = t.transform.gameObject;
				// The piece's slot number ties it to the slot manager's object; Fail later hands
				// the same number back to destroy it.
				slotManager.CreateSlotObject( hitObject.GetComponent<Stage3Paper_242C1>().GetmySlotNumber() );
				break;
				
			case "check_Button" :
				// Needs 11 or more placed pieces; with fewer, a press on the button is ignored.
				if(decoCount > 10){
					soundButton.SetActive(false);
					t.transform.gameObject.SetActive(false);
					End();
				}
				break;
				
			}
		}
	}
	
	
	public void NULLHitObject(){
		
	}
	
	
	public void DragObject(Transform t){
		if(hitObject){
			
			//if hitObject is scalable(in object's area), house scale up;
			if(feedback == false && DragFeedBack() == true){
				feedback = true;
				ScaleUpHouse();
			}
			
			else if(feedback == true && !DragFeedBack()){
				feedback = false;
				ScaleRestoreHouse();
			}
			
		}
	}
	
	
	public void ScaleUpHouse(){
		Vector3 wallScale = paperHouseWall.transform.localScale;
		// Only the wall's x grows; the roof grows uniformly, for example to 1.02 times on every
		// axis.
		wallScale.x = paperHouseWallBaseScale.x * 1.02f;
		paperHouseWall.transform.localScale = wallScale;

		paperHouseRoof.transform.localScale = paperHouseRoofBaseScale * 1.02f;
	}
	
	
	public void ScaleRestoreHouse(){
		paperHouseWall.transform.localScale = paperHouseWallBaseScale;
		paperHouseRoof.transform.localScale = paperHouseRoofBaseScale;
	}
	
	
	
	public void ActionObject(Transform t){
		// Restores scale before placing, since a release inside the area leaves the house still
		// scaled up.
		ScaleRestoreHouse();
		
		if(hitObject){
			// Drops below the wall's top edge go to the wall and all others to the roof, the same
			// split that DragFeedBack uses.
			if(hitObject.transform.position.y < wallRightTop.position.y)
				DecorationWall(hitObject);
			else
				DecorationRoof(hitObject);
		}
	}
	
	
	public void Fail(){
		
		soundFail.SetActive(true);
		
		// Runs before hitObject is cleared, because the slot number and the object are both read
		// from it.
		slotManager.DestroySlotObject(hitObject.GetComponent<Stage3Paper_242C1>().GetmySlotNumber(), hitObject.gameObject);
		
		hitObject.GetComponent<Stage3Paper_242C1>().GotoBasePosition();
		hitObject = null;
	}
	
	
	
	
	public bool DragFeedBack(){
		
		bool isInArea = false;
		
		if(hitObject){
			
			//벽을 꾸밀 때
			if(hitObject.transform.position.y < wallRightTop.position.y)
			{
				if(DecorationWallFeedBack(hitObject))
					isInArea = true;
			}
			
			//지붕 꾸밀 때
			else if(DecorationRoofFeedBack(hitObject))
				isInArea = true;
						
		}
		
		return isInArea;
	}
	
	
	
	
	
	
	
	
	//벽 꾸미기
	public void DecorationWall(GameObject go){
		// No upper y test is needed, since callers only send pieces below wallRightTop.
		if(go.transform.position.y > wallLeftDown.position.y)
		{
			if(go.transform.position.x > wallLeftDown.position.x)
			{
				if(go.transform.position.x < wallRightTop.position.x)
				{

					go.transform.parent = makeWallObject.transform;
					// Decoration moves the piece to z 6.53, the wall's depth, and disables its
					// collider.
					go.SendMessage("Decoration", 6.53f);
					decoCount++;
					
					soundPaste.SetActive(true);
					
					return;
				}
			}
		}
		Fail();
	}
	
	
	
	
	
	//벽 블록화 확인
	public bool DecorationWallFeedBack(GameObject go){
		if(go.transform.position.y > wallLeftDown.position.y)
		{
			if(go.transform.position.x > wallLeftDown.position.x)
			{
				if(go.transform.position.x < wallRightTop.position.x)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	
	
	
	
	
	
	
	//천장 꾸미기
	public void DecorationRoof(GameObject go){
		Vector2 AP1;//Object
		Vector2 AP2;//Center
		Vector2 BP1;//Top Point
		Vector2 BP2;//Bottom Point
		Vector2 BP3;
		float v;
		Vector2 P;
		// Pieces left of roofLeftPoint[1] are tested against the left face and all others against
		// the right face.
		if(go.transform.position.x < roofLeftPoint[1].position.x)//왼쪽 면
		{
			AP1 = new Vector2(go.transform.position.x, go.transform.position.y);
			AP2 = new Vector2(roofLeftCenter.position.x, roofLeftCenter.position.y);
			BP1 = new Vector2(roofLeftPoint[0].position.x, roofLeftPoint[0].position.y);
			BP2 = new Vector2(roofLeftPoint[1].position.x, roofLeftPoint[1].position.y);
			BP3 = new Vector2(roofLeftPoint[2].position.x, roofLeftPoint[2].position.y);
			// Each call is true when the segment from the piece to the face centre crosses no edge
			// of that triangle, so all three true puts the piece on the centre's side of every
			// edge.
			if(GetIntersectPoint(AP1, AP2, BP1, BP3)
				&& GetIntersectPoint(AP1, AP2, BP1, BP2)
				&& GetIntersectPoint(AP1, AP2, BP3, BP2))
			{
				// Depth grows with distance into the face, and Lerp clamps its t to 0..1: a piece
				// 0.34 across from BP1 and 0.2625 above BP2 gets 6.23+0.11+0.225=6.565.
				v = 6.23f;
				P = new Vector2(go.transform.position.x, go.transform.position.y);
				v += Mathf.Lerp(0, 0.22f, Mathf.Abs(P.x-BP1.x)/0.68f);
				v += Mathf.Lerp(0, 0.45f, (P.y-BP2.y)/0.525f);
				go.transform.parent = makeRoofObject.transform;
				// Face 0 makes the piece's CompleteDecoration rotate it to x 35, y -25; face 1
				// gives y 25.
				go.SendMessage("SetLookTargetNumber",0);
				go.SendMessage("Decoration",v);
				decoCount++;
				
				soundPaste.SetActive(true);
				
			}
			else
				Fail();
				
		}
		else//오른쪽 면
		{
			AP1 = new Vector2(go.transform.position.x, go.transform.position.y);
			AP2 = new Vector2(roofRightCenter.position.x, roofRightCenter.position.y);
			BP1 = new Vector2(roofRightPoint[0].position.x, roofRightPoint[0].position.y);
			BP2 = new Vector2(roofRightPoint[1].position.x, roofRightPoint[1].position.y);
			BP3 = new Vector2(roofRightPoint[2].position.x, roofRightPoint[2].position.y);
			if(GetIntersectPoint(AP1, AP2, BP1, BP3)
				&& GetIntersectPoint(AP1, AP2, BP1, BP2)
				&& GetIntersectPoint(AP1, AP2, BP3, BP2))
			{
				v = 6.23f;
				P = new Vector2(go.transform.position.x, go.transform.position.y);
				// Mirrors the left face: the x term is 0.22 at BP2 and drops to 0 at 0.68 to its
				// right.
				v += Mathf.Lerp(0.22f, 0, (P.x-BP2.x)/0.68f);
				v += Mathf.Lerp(0, 0.45f, (P.y-BP2.y)/0.525f);
				go.transform.parent = makeRoofObject.transform;
				go.SendMessage("SetLookTargetNumber",1);
				go.SendMessage("Decoration",v);
				decoCount++;
				
				soundPaste.SetActive(true);
				
			}
			else
				Fail();
		}
	}
	
	//천장 블록화 확인
	public bool DecorationRoofFeedBack(GameObject go){
		Vector2 AP1;
		Vector2 AP2;
		Vector2 BP1;
		Vector2 BP2;
		Vector2 BP3;
		if(go.transform.position.x < roofLeftPoint[1].position.x)
		{
			AP1 = new Vector2(go.transform.position.x, go.transform.position.y);
			AP2 = new Vector2(roofLeftCenter.position.x, roofLeftCenter.position.y);
			BP1 = new Vector2(roofLeftPoint[0].position.x, roofLeftPoint[0].position.y);
			BP2 = new Vector2(roofLeftPoint[1].position.x, roofLeftPoint[1].position.y);
			BP3 = new Vector2(roofLeftPoint[2].position.x, roofLeftPoint[2].position.y);
			if(GetIntersectPoint(AP1, AP2, BP1, BP3)
				&& GetIntersectPoint(AP1, AP2, BP1, BP2)
				&& GetIntersectPoint(AP1, AP2, BP3, BP2))
				return true;
		}
		else
		{
			AP1 = new Vector2(go.transform.position.x, go.transform.position.y);
			AP2 = new Vector2(roofRightCenter.position.x, roofRightCenter.position.y);
			BP1 = new Vector2(roofRightPoint[0].position.x, roofRightPoint[0].position.y);
			BP2 = new Vector2(roofRightPoint[1].position.x, roofRightPoint[1].position.y);
			BP3 = new Vector2(roofRightPoint[2].position.x, roofRightPoint[2].position.y);
			if(GetIntersectPoint(AP1, AP2, BP1, BP3)
				&& GetIntersectPoint(AP1, AP2, BP1, BP2)
				&& GetIntersectPoint(AP1, AP2, BP3, BP2))
				return true;
		}
		return false;
	}
	
	
	//교차점 확인
	public bool GetIntersectPoint(Vector2 AP1, Vector2 AP2, Vector2 BP1, Vector2 BP2){
		
		double t;
		double s;
		
		// Cross product of the two directions; zero means parallel segments, which count as not
		// crossing.
		double under = (BP2.y-BP1.y)*(AP2.x-AP1.x)-(BP2.x-BP1.x)*(AP2.y-AP1.y);
		if(under == 0) 
			return true;
		
		// Scaled crossing positions along each segment. For A (0,0)-(2,0) and B (1,-1)-(1,1):
		// under=4, _t=2, _s=2, so t=s=0.5 and the segments cross.
		double _t = (BP2.x-BP1.x)*(AP1.y-BP1.y)-(BP2.y-BP1.y)*(AP1.x-BP1.x);
		double _s = (AP2.x-AP1.x)*(AP1.y-BP1.y)-(AP2.y-AP1.y)*(AP1.x-BP1.x);

		t = _t/under;
		s = _s/under;
		
		// A crossing outside 0..1 on either segment lies past an end point, so the segments
		// themselves do not meet.
		if (t<0.0 || t>1.0 || s<0.0 || s>1.0) return true;
		
		if (_t==0 && _s==0) 
			return true;
		
		// False only when the segments truly cross inside both of them.
		return false;
	}
	
	//완료 버튼 누르면 다음 신으로 지어진 집 정보 넘기기, 애니메이션 시작
	public void End () {
		
		// Keeps the built wall and roof alive through the next scene load.
		DontDestroyOnLoad(makeWallObject.gameObject);
		DontDestroyOnLoad(makeRoofObject.gameObject);
		
		endStage.SetActive(true);
	}
}
