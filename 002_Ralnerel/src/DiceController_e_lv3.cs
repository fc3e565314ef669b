/*
 * Rolls the dice object through a spin, hop and fall, then hands control back to the game
 * controller. SetDiceNumber stores the face to show, and DiceEvent starts DiceEventStart. Both
 * arrive by SendMessage from the home controllers. The coroutine tweens up and back down, snaps
 * the rotation to the stored face, and then sends CharMove to gameCon.
 */
using UnityEngine;
using System.Collections;

public class DiceController_e_lv3 : MonoBehaviour {
	public GameObject dice;				// 주사위 게임 오브젝트
	public GameObject tailEff;			// 잔상 이펙트
	public Transform moveUp;			// 뛰어 오를 위치
	/// <summary>
	/// Captured from the dice position in Start, and used as the target of the downward tween.
	/// </summary>
	Vector3 moveOrigin;					// 원래 자리
	public float diceMoveTime = 2f;		// 움직일 시간
	/// <summary>
	/// Whole turns added on each axis during a roll: for example, rotateX 2 spins the dice 720
	/// degrees on x over diceMoveTime.
	/// </summary>
	public int rotateX;
	public int rotateY;
	public int rotateZ;
	public iTween.EaseType diceRotateType;	// 회전 타입
	public GameObject gameCon;				// 게임 컨트롤러

	public int diceNum = 1;					// 주사위 수

	void Start() {
		dice = this.gameObject;
		DicePosSet();
	}

	void Update() {

	}

	void DicePosSet() {
		moveOrigin = dice.transform.position;
	}
	
	void DicePosSet(Vector3 pos) {
		moveOrigin = pos;
	}

	void DiceEvent() {
		StartCoroutine("DiceEventStart");
	}

	/// <summary>
	/// With diceMoveTime 2, the rise and grow take 1 s, the fall and shrink take 1 s, the spin
	/// takes 2 s, and the face snap happens at 2.1 s.
	/// </summary>
	IEnumerator DiceEventStart() {
		ITweenScaleUpTo(dice, 1.2f, diceMoveTime / 2, 0);
		ITweenMoveTo(dice, moveUp.transform.position, diceMoveTime / 2, 0);
		iTween.RotateAdd(dice,
			iTween.Hash("x", 360f * rotateX, "y", 360f * rotateY, "z", 360f * rotateZ,
				"time", diceMoveTime, "delay", 0f, "easetype", diceRotateType));
		tailEff.SetActive(true);

		yield return new WaitForSeconds(diceMoveTime / 2);

		ITweenScaleDownTo(dice, 1.2f, diceMoveTime / 2, 0);
		ITweenMoveTo(dice, moveOrigin, diceMoveTime / 2, 0);

		// The extra 0.1 s puts SetDiceRotate after the spin tween's end, so the fixed face
		// rotation is set last.
		yield return new WaitForSeconds(diceMoveTime / 2 + 0.1f);
		SetDiceRotate();
		tailEff.SetActive(false);
		// The character only starts moving once the dice has landed and shows its face.
		gameCon.SendMessage("CharMove");
	}

	/// <summary>
	/// Scales relative to the scale at call time, so 1 becomes 1.2 with factor 1.2.
	/// </summary>
	public void ITweenScaleUpTo(GameObject v_obj, float v_scale,
		float v_time, float v_delay) {
		iTween.ScaleTo(v_obj, iTween.Hash("scale",
			new Vector3(v_obj.transform.localScale.x * v_scale, v_obj.transform.localScale.y * v_scale, v_obj.transform.localScale.z * v_scale), 
			"time", v_time, "delay", v_delay));
	}
	
	/// <summary>
	/// Divides by the same factor, so once the scale-up has reached 1.2, the result is 1 again.
	/// </summary>
	public void ITweenScaleDownTo(GameObject v_obj, float v_scale,
		float v_time, float v_delay) {
		iTween.ScaleTo(v_obj, iTween.Hash("scale",
			new Vector3(v_obj.transform.localScale.x / v_scale, v_obj.transform.localScale.y / v_scale, v_obj.transform.localScale.z / v_scale), 
			"time", v_time, "delay", v_delay));
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos,
		float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos,
			"time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear));
	}

	public void SetDiceNumber(int num) {
		diceNum = num;
	}

	/// <summary>
	/// Replaces whatever rotation the spin left with a fixed orientation for each value from 1 to
	/// 6. Any other diceNum only logs, and the rotation stays as it is.
	/// </summary>
	public void SetDiceRotate () {
		switch (diceNum) {
		case 1:
			dice.transform.localRotation = Quaternion.Euler(Vector3.zero);
			break;
		case 2:
			dice.transform.localRotation = Quaternion.Euler(new Vector3(270f, 270f, 0));
			break;
		case 3:
			dice.transform.localRotation = Quaternion.Euler(new Vector3(0, 180f, 270f));
			break;
		case 4:
			dice.transform.localRotation = Quaternion.Euler(new Vector3(0, 90f, 90f));
			break;
		case 5:
			dice.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0, 0));
			break;
		case 6:
			dice.transform.localRotation = Quaternion.Euler(new Vector3(0, 90f, 180f));
			break;
		default:
			Debug.Log("default::::: diceNum : " + diceNum);
			break;
		}
	}
}
