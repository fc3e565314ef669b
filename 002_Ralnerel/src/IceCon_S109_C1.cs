/*
 * Reacts to a collider entering this trigger by showing every checkpoint except the one that
 * entered, then sending SuccessProcess to controller.
 */
using UnityEngine;

// 중심이름 : Deco, 소중심이름 : Grid
public class IceCon_S109_C1 : MonoBehaviour {

    // SerializeField
    public GameObject controller;
    public GameObject[] checkPoints;

    void Start() {
    }

    void Update() {
    }

    void OnTriggerEnter(Collider col) {
        for (int i = 0; i < checkPoints.Length; i++) {       // 칸 색 다시 초기화시키기
            if (checkPoints[i] != col.gameObject) {
                checkPoints[i].SetActive(true);
            } else {
                checkPoints[i].SetActive(false);
            }
        }

        controller.SendMessage("SuccessProcess", SendMessageOptions.DontRequireReceiver);
    }

     void SizeUpCheckPoints() {
        for (int i = 0; i < checkPoints.Length; i++) {
            // Each call widens every checkpoint by 0.3 in local x and leaves y and z unchanged.
            checkPoints[i].transform.localScale = new Vector3(checkPoints[i].transform.localScale.x + 0.3f, checkPoints[i].transform.localScale.y, checkPoints[i].transform.localScale.z);
        }
    }
}
