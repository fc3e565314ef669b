using UnityEngine;

public class ShowEffect : MonoBehaviour {
	public GameObject effect;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Each call makes a new clone, so repeated calls stack copies; only the clone is activated.
	/// </summary>
	void ActionStart (){
		//객체 복사
		GameObject effectObject = Object.Instantiate(effect) as GameObject;
		//복사된 객체의 부모는 기본 객체와 동일
		effectObject.transform.parent = effect.transform.parent;
		effectObject.SetActive(true);
		//복사된 객체의 위치를 기본 객체와 동일하게
		effectObject.transform.position = effect.transform.position;
	}
}
