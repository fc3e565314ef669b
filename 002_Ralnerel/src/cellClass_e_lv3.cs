using UnityEngine;

/// <summary>
/// One board cell; nextCell links cells into a loop that the controllers follow hop by hop.
/// </summary>
public class cellClass_e_lv3 : MonoBehaviour {
	public Transform cellTrans;
	public string sceneName;			// 캐릭터 도달 시 호출할 씬 이름
	public bool isSuccess;				// 도달 여부
	public int cellNum;					// automatically calculated number(current index)
	public Material arrivedMat;			// change cell color when character arrived
	public GameObject nextCell;			// next cell for shape to cell
	/*-------------*/
	// 셀 종류
	public bool isContents;						// 컨텐츠
	public bool isMiniGame;						// 마니게임
	public bool isNull;							// 이벤트 없음
	public bool isStart;						// (임시)시작 위치 셀
	/*-------------*/
	public Material mat_contents;				// 컨텐츠
	public Material mat_miniGame;				// 마니게임
	public Material mat_null;					// 이벤트 없음
	public Material mat_start;					// (임시)시작 위치 셀

	// Use this for initialization
	void Start () {
		// Controllers read cellTrans.localPosition as the jump target, so the default is this
		// cell's own transform.
		if(cellTrans == null) cellTrans = this.gameObject.transform;			// 캐릭터 위치 지정
		if(sceneName.Length == 0) sceneName = this.gameObject.name;				// 씬 이름 셋팅
		if(nextCell == null) Debug.Log("nextCell null!!!! :: " + this.gameObject.name);	// 다음셀 Null 체크
		// The first true flag wins, in the order contents, mini game, null, start.
		if(isContents) {														// 셀 종류 색 셋팅
			this.gameObject.renderer.material = mat_contents;
		} else if(isMiniGame) {
			this.gameObject.renderer.material = mat_miniGame;
		} else if(isNull) {
			this.gameObject.renderer.material = mat_null;
		} else if(isStart) {
			this.gameObject.renderer.material = mat_start;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	void SetNumber (int num) {
		cellNum = num;
	}
	
	/// <summary>
	/// Marks the cell the character stopped on; the arrived material stays until something else
	/// resets it.
	/// </summary>
	void SetArrived (){														// 도착한 셀 색 변경
		this.gameObject.renderer.material = arrivedMat;
		isSuccess = true;
	}
}
