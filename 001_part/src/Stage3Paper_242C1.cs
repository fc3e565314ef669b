using UnityEngine;

/// <summary>
/// One coloured paper piece: it grows in from its slot, goes back to it on a failed drop, or moves
/// to a depth and angle on the house.
/// </summary>
public class Stage3Paper_242C1 : MonoBehaviour {
	public int mySlotNumber;		//속해있는 슬롯 번호
	public float moveSpeed = 0.3f;			//오브젝트 이동 속도
	public float scaleSpeed = 0.3f;		//오브젝트 크기 변환 속도
	public Vector3 decoScale;		//집이랑 꾸며지는 사이즈
	public int lookTargetNumber = -1;	//지붕 왼쪽 오른쪽	0, 1
	
	
	Vector3 basePosition;			//처음 위치
	Vector3 baseScale;				//처음 사이즈
	
	
	void Start () {
		baseScale = this.gameObject.transform.localScale;
	}
	
	
	void Update () {
		
	}
	
	
	//슬롯 확인용
	public void OnTriggerEnter(Collider other) {

		string s = other.gameObject.name.ToString();
		
		switch (s){
			
		case "paper_triangle01" :
			iTween.Stop(this.gameObject);
			break;
			
		case "paper_triangle08" :
			iTween.Stop(this.gameObject);
			break;
			
		}
	}
	
	
	//종이 생성 함수
	public void Create(){
		// Starts from zero scale and grows back to the scale stored at Start or through
		// SetBaseScale.
		this.gameObject.transform.localScale = Vector3.zero;
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", baseScale.x, "y", baseScale.y, "z", baseScale.z, "time", scaleSpeed, "delay", 0, "easetype", "linear"));
	}
	
	
	//목표 위치 변경
	public void SetBasePosition(Vector3 v){
		basePosition = v;
	}
	
	//목표 크기 변경
	public void SetBaseScale(Vector3 v){
		baseScale = v;
	}
	
	
	//슬롯 번호 받아오기
	public void SetmySlotNumber(int i){
		mySlotNumber = i;
	}
	
	//슬롯 번호 보내주기
	public int GetmySlotNumber(){
		return mySlotNumber;
	}
	
	//지붕에서 보는 위치 값 설정
	public void SetLookTargetNumber(int i){
		lookTargetNumber = i;
	}
	
	
	//원래 지점으로 보내기 함수...if slot go to base position
	public void GotoBasePosition(){
		// The collider stays off while the paper returns, so it cannot be grabbed again until the
		// move finishes.
		SetCollider(false);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", basePosition, "time", moveSpeed, "easeType", iTween.EaseType.linear, 
					"oncomplete", "CompleteGotoBasePosition",
					"oncompletetarget", this.gameObject));
	}
	
	
	//돌아오기 완료 이벤트 받기
	public void CompleteGotoBasePosition(){
		SetCollider(true);
	}
	
	
	//시작 위치가 아닌 다른 위치로 가기
	public void Decoration(float f){
		SetCollider(false);
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", decoScale.x, "y", decoScale.y, "z", decoScale.z, "time", scaleSpeed, "delay", 0, "easetype", "linear"));
		// The z move waits half of moveSpeed and then takes the other half, so it overlaps the end
		// of the scale.
		iTween.MoveTo(this.gameObject, iTween.Hash("z", f, "time", moveSpeed*0.5f, "delay", moveSpeed*0.5f, "easeType", iTween.EaseType.linear, 
					"oncomplete", "CompleteDecoration",
					"oncompletetarget", this.gameObject));
	}
	
	
	//집 꾸미면 콜라이더 없애기
	public void SetCollider (bool b){
		if(this.gameObject.GetComponent(typeof(SphereCollider)))
			((SphereCollider)this.gameObject.GetComponent(typeof(SphereCollider))).enabled = b;
		else if(this.gameObject.GetComponent(typeof(BoxCollider)))
			((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).enabled = b;
	}
	
	
	//지붕 방향에 따른 각도 값
	public void CompleteDecoration(){
		// The default -1 is a wall paper and keeps its rotation; 0 and 1 tilt the paper to match
		// the left or right roof face.
		switch(lookTargetNumber){
		case 0:
			iTween.RotateTo(this.gameObject, iTween.Hash("x", 35, "y", -25f, "easeType", iTween.EaseType.linear, "delay", 0f, "time", moveSpeed*0.5f));
			break;
		case 1:
			iTween.RotateTo(this.gameObject, iTween.Hash("x", 35, "y", 25f, "easeType", iTween.EaseType.linear, "delay", 0f, "time", moveSpeed*0.5f));
			break;
		}
	}
}
