using UnityEngine;

//Scene Load후 모든 Hierachy에 귀신호박을 복사하는 스크립트
[System.Serializable]
public class Chapter2_GhostPumpkit_s210C2 : MonoBehaviour {
	private GameObject ghostPumpkin;	//새로운 귀신 호박
	private GameObject clonePumpkin;	//복제 호박 컨테이너
	public Transform[] ghostHierarchy;	//소속 Hierachy를 등록
	public GameObject[] ghostOldPumpkin;	//호박을 교체할 원본 호박 목록
	public Vector3 rotationEulerAngles;
	
	public virtual void Start () {
		findPumpkin();
	}
	
	public virtual void Update () {
	
	}

	//새로운 호박 찾기
	public virtual void findPumpkin() {
		// Tries the normal ghost pumpkin first and then the Debug variant. If neither exists, the
		// old pumpkins stay as they are.
		ghostPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Ghost");
		if (ghostPumpkin == null)
			ghostPumpkin = GameObject.Find ("s210_jacko_lantern_s210_Ghost_Debug");
		if (ghostPumpkin != null)
			SetHierarchy();
	}
	
	//원본 호박을 귀신 호박 복제본으로 교체
	public virtual void SetHierarchy() {
		// ghostOldPumpkin must have at least as many entries as ghostHierarchy; the two arrays are
		// paired by index.
		for (int i = 0; i<ghostHierarchy.Length; i++) {
			//복제 후 cloneObject에 containting.
			clonePumpkin = Instantiate(ghostPumpkin, ghostPumpkin.transform.position, ghostPumpkin.transform.rotation) as GameObject;
			// This zeroing is overridden below, so the clone's final position comes from the old
			// pumpkin.
			clonePumpkin.transform.position = new Vector3(0, 0, 0);
			//복제된 것(cloneObject)의 부모를 설정
			clonePumpkin.transform.parent = ghostHierarchy[i].transform;
			//회전시키기 (부모에 가로되어 있는 것을 로컬로 새워주는 작업)
			Quaternion localRot = clonePumpkin.transform.localRotation;
			// The set local rotation stands the clone up relative to a parent lying on its side.
			// It is applied after parenting so it is relative to that parent.
			localRot.eulerAngles = rotationEulerAngles;
			clonePumpkin.transform.localRotation = localRot;
			//위치 및 스케일 갱신
			clonePumpkin.transform.position = ghostOldPumpkin[i].transform.position;
			// The old pumpkin is hidden only after its position is copied. Its scale is still
			// readable afterwards because it stays inactive rather than destroyed.
			ghostOldPumpkin[i].SetActive(false);
			clonePumpkin.transform.localScale = ghostOldPumpkin[i].transform.localScale;
		}
	}
}
