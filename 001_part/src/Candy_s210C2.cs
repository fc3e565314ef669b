using UnityEngine;

/// <summary>
/// Flying candy. It drifts in -x at speed units per second while moving, and when the broom hits
/// it, it flies into the basket and destroys itself.
/// </summary>
public class Candy_s210C2 : MonoBehaviour {
	//사탕별로 특정 이펙트/사운드를 재생시키기 위한 오브젝트
	public GameObject myEffectSound;
	//사탕의 사이즈. 빗자루는 이 사이즈를 체크해서 어떤 커맨드를 날릴지 결정
	public string myScale;
	//해당 오브젝트의 이동 스피드
	public float speed;
	//바구니(키가 자동으로 붙는다.)
	public GameObject basket;

	//속력만큼 움직이는 스위치
	bool moveSwitch;

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		if (moveSwitch) {
		// The movement is frame-rate independent; for example, speed 5 for 0.2 s moves it 1 unit
		// left.
		gameObject.transform.position = new Vector3 (
				gameObject.transform.position.x - (speed * Time.deltaTime),
				gameObject.transform.position.y,
				gameObject.transform.position.z
			);
		}
	}
	//외부 이벤트 발생을 위한 Entry Point
	public virtual void Active() {
	}

	public virtual void CollidedSuccess() {
		// The collider is disabled first so the candy cannot trigger again while it flies to the
		// basket.
		gameObject.GetComponent<SphereCollider>().enabled = false;
		myEffectSound.SetActive (true);
		GotoBasket ();
	}

	/// <summary>
	/// 현재 자신의 사이즈를 반환
	/// </summary>
	/// <returns>자신의 사이즈</returns>
	public virtual string GetScale() {
		return myScale.ToString ();
	}

	/// <summary>
	/// 이동시키기
	/// </summary>
	public virtual void MoveOn() {
		moveSwitch = true;
	}
	/// <summary>
	/// 이동 멈추기
	/// </summary>
	public virtual void MoveOff() {
		moveSwitch = false;
	}

	/// <summary>
	/// 바구니 위치로 이동
	/// </summary>
	public virtual void GotoBasket() {
		// Lands slightly up, right and in front of the basket, offset by +0.1, +0.1 and -0.2. The
		// 0.5 s linear tween then calls DistroyMySelf.
		iTween.MoveTo (gameObject, iTween.Hash (
				"x", basket.transform.position.x + 0.1f,
				"y", basket.transform.position.y + 0.1f,
				"z", basket.transform.position.z - 0.2f,
				"easeType", iTween.EaseType.linear,
				"time", 0.5f,
				"oncomplete", "DistroyMySelf", 
				"oncompletetarget", gameObject
			));
	}

	public virtual void DistroyMySelf() {
		// The basket shakes only when a candy arrives. Destroying the candy anywhere else skips
		// the shake.
		basket.SendMessage ("ShakeBody");
		Destroy (this.gameObject);
	}

	//충돌시
	public virtual void OnTriggerEnter(Collider other) {
		string who = other.gameObject.name.ToString ();
		switch (who) {
		// This matches the broom by name, separately from BloomstickCollider. Both scripts react
		// to the same contact: this one moves the candy and that one counts it.
		case "broomstick_long":
			CollidedSuccess();
			break;
		}
	}
}
