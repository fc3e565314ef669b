using UnityEngine;

public class Basket_s210C2 : MonoBehaviour {
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	//사탕이 날라갈때 흔들림 효과를 스스로에 적용하기
	public virtual void ShakeBody() {
		// Both time and speed are passed to iTween, and iTween lets speed override time.
		iTween.ShakeScale(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "z", 0.6f, "time", 0.2f, "speed", 0.1f));
	}
}
