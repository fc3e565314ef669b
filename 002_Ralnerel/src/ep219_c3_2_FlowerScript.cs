/*
 * At start, sets each flower's Animator LoopActionType to 1 and LoopAction to true, then plays its
 * LoopAction state.
 */
using UnityEngine;

public class ep219_c3_2_FlowerScript : MonoBehaviour {
	public GameObject[] Flowers;

	void Start() {
		for(int i=0;i<Flowers.Length;i++) {
			Flowers[i].GetComponent<Animator>().SetFloat("LoopActionType", 1.0f);
			Flowers[i].GetComponent<Animator>().SetBool("LoopAction", true);
			
			Flowers[i].GetComponent<Animator>().Play("LoopAction");
		}
	}
}
