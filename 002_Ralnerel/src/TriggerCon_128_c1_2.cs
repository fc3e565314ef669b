/*
 * Stores the child box's starting scale and passes TwinkleStart and TwinkleStop messages on to
 * that child box.
 */
using UnityEngine;

public class TriggerCon_128_c1_2 : MonoBehaviour {
    public GameObject childBox;
    Vector3 originScale;

    void Start () {
        originScale = childBox.transform.localScale;
    }

    void Update () {
	
    }

    void TwinkleStart() {
        childBox.SendMessage("TwinkleStart");
    }
    void TwinkleStop() {
        childBox.SendMessage("TwinkleStop");
    }
}
