/*
 * Drives one accessory object through messages sent by name. ActiveAcc shows the optional effect,
 * plays its sound and turns the object to activeRot; MoveUp lifts it to finalPos with a sound;
 * ShowCatchScene starts the scene object found under its first child. An accessory whose AccCode
 * is 3 ignores both ActiveAcc and MoveUp, though ShowEff still works for it.
 */
using UnityEngine;

public class AccessoryController_128_c2 : MonoBehaviour {
    public int AccCode = 0;
    public GameObject catchScene;
    public Transform finalPos;
    public GameObject upSound;
    public Vector3 activeRot;
    public GameObject accActiveSound;

    GameObject child;
    public GameObject eff;
    void Start () {
        Init();
    }

    void Init () {
        // This replaces any value set in the inspector, and the object needs a first child that
        // itself has a child or Start throws.
        catchScene = gameObject.transform.GetChild(0).GetChild(0).gameObject;
        child = gameObject.transform.GetChild(0).gameObject;

    }

    void Update () {

    }

    void ShowCatchScene() {
        catchScene.SendMessage("ActionStart");
    }

    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay) {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutCirc));
    }

    public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay) {
        iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z, "easeType", iTween.EaseType.easeInOutCirc, "time", v_time, "delay", v_delay));
    }

    void ActiveAcc() {
        if (AccCode != 3) {
            if (eff)
                eff.SetActive(true);
            accActiveSound.SendMessage("ActionStart");
            // The turn waits 1 second, then lasts 1 second, while the effect and sound start at
            // once.
            ITweenRotate(gameObject, activeRot, 1, 1);
        }
    }

    void ShowEff () {
        if (eff)
            eff.SetActive(true);
    }

    void MoveUp () {
        if (AccCode != 3) {
            Debug.Log("acc - moveUp");
            ITweenMoveTo(gameObject, finalPos.position, 1, 0.5f);
            upSound.SendMessage("ActionStart");
        }
    }
}
