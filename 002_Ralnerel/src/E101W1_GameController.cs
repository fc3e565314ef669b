/*
 * Runs an ordered tap game in which the player must hit the checkItem entries in array order, with
 * successCount as the index of the next expected item. Touch stays off until ActionStart arrives
 * by message. While touch is on, Update counts down an idle timer and pokes waitActionItem
 * whenever it runs out. A correct hit notifies successActionItem, sends actorMove to the item and,
 * after the last item, triggers endActionItem. Hitting the failCheckItem at the same index sinks
 * that item and notifies failActionItem.
 */
using UnityEngine;

public class E101W1_GameController : MonoBehaviour {
	/// <summary>
	/// 메인카메라 설정
	/// </summary>
	public Camera cam;
	/// <summary>
	/// 체크아이템
	/// </summary>
	public GameObject[] checkItem;
	/// <summary>
	/// 실패체크아이템 배열이 없을경우 틀린곳을 클릭 실패
	/// </summary>
	public GameObject[] failCheckItem;
	/// <summary>
	/// 캐릭터
	/// </summary>
	public GameObject actorMove;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	/// <summary>
	/// 일정시간 지나면 동작
	/// </summary>
	public float waitDelayTime;
	/// <summary>
	/// 터치 가능 색상표시
	/// </summary>
	public GameObject[] touchWaitEffect;
	RaycastHit hit;
	int successCount;
	float limitTime;
	bool bGameEnd;
	bool bTouchEnabled;
	bool bFailCheck;
	void Start () {
		// failCheckItem is optional, but when it has entries it is indexed by successCount, so it
		// needs at least as many entries as checkItem.
		if(failCheckItem.Length>0){
			bFailCheck=true;
		}
	}	
	void Update () {
		if(bGameEnd||!bTouchEnabled){return;}
		limitTime-=Time.deltaTime;
		// Taps never reset the countdown, so waitActionItem fires every waitDelayTime seconds
		// while touch is enabled.
		if(limitTime<0){
			TimerReset();
			waitActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
		if(Input.GetMouseButtonDown(0)){
			if(IsGameItemClick()){
				Vector3 movepos=hit.transform.position;
				movepos.y+=hit.transform.gameObject.GetComponent<BoxCollider>().bounds.size.y-hit.transform.position.y;
				
				// SetIndex goes before ActionStart and carries the count before the increment,
				// which is the index of the item just hit.
				successActionItem.SendMessage("SetIndex",successCount,SendMessageOptions.DontRequireReceiver);
				successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				actorMove.SendMessage("Move",movepos,SendMessageOptions.DontRequireReceiver);
				successCount++;
				if(successCount>=checkItem.Length){
					bGameEnd=true;
					endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	bool IsGameItemClick(){
		Ray ray=cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit,20.0f)){
			if(Time.timeScale==0){return false;}
			if(checkItem[successCount]==hit.transform.gameObject){
				return true;
			}else if(bFailCheck&&(failCheckItem[successCount]==hit.transform.gameObject)){
				// Turning off the collider stops the same wrong item from counting again, and the
				// tween then sinks it by 0.25 units.
				hit.collider.enabled=false;
				iTween.MoveBy(hit.transform.gameObject,iTween.Hash("y",-0.25f));
				failActionItem.SendMessage("SetIndex",successCount,SendMessageOptions.DontRequireReceiver);
				failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// 게임 시작
	/// </summary>
	void ActionStart(){
		SetTouchEffect(true);
		bTouchEnabled=true;
		TimerStart();
	}
	/// <summary>
	/// 게임 정지
	/// </summary>
	void ActionStop(){
		SetTouchEffect(false);
		bTouchEnabled=false;
		TimerStop();
	}
	void TimerStart(){
		TimerReset();
	}
	void TimerStop(){
	}
	void TimerReset(){
		limitTime=waitDelayTime;
	}
	void SetTouchEffect(bool bActivate){
		if(bActivate){
			if(successCount<touchWaitEffect.Length){
				touchWaitEffect[successCount].SetActive(true);
			}
		}else{
			for(int i=0;i<touchWaitEffect.Length;i++){
				touchWaitEffect[i].SetActive(false);
			}
		}
	}
}
