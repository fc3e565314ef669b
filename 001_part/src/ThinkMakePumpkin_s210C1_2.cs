using UnityEngine;

/// <summary>
/// Shows exactly one carved part of each type on the pumpkin.
/// </summary>
public class ThinkMakePumpkin_s210C1_2 : MonoBehaviour {
	public GameObject[] itemEye;
	public GameObject[] itemNose;
	public GameObject[] itemMouth;
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	/// <summary>
	/// 넘어온 값의 파츠 타입을 및 이후 번호에 맞게 활성화
	/// </summary>
	/// <param name="s">파츠의 타입(눈, 코, 입)</param>
	/// <param name="i">파츠의 번호</param>
	public virtual void ActiveItem(string s, int i){
		// Only "eye", "nose" and "mouth" match. Any other string does nothing, and an out-of-range
		// i throws after the reset has already run.
		switch (s.ToString()) {
		case "eye":
			// The reset happens before activation, so the newly chosen part is the only one left
			// visible for that type.
			ReSetItem(s.ToString());
			itemEye[i].SetActive(true);
			break;
		case "nose":
			ReSetItem(s.ToString());
			itemNose[i].SetActive(true);
			break;
		case "mouth":
			ReSetItem(s.ToString());
			itemMouth[i].SetActive(true);
			break;
		}
	}

	/// <summary>
	/// 활성화 되어있는 파츠를 모두 비활성화 하여 초기화 시키기
	/// </summary>
	/// <param name="s">파츠의 타입(눈, 코, 입)</param>
	public virtual void ReSetItem(string s) {
		switch (s.ToString()) {
		case "eye":
			foreach (GameObject ei in itemEye) {
				if(ei.activeSelf) {
					ei.SetActive(false);
				}
			}
			break;
		case "nose":
			foreach (GameObject ei in itemNose) {
				if(ei.activeSelf) {
					ei.SetActive(false);
				}
			}
			break;
		case "mouth":
			foreach (GameObject ei in itemMouth) {
				if(ei.activeSelf) {
					ei.SetActive(false);
				}
			}
			break;
		}
	}
}
