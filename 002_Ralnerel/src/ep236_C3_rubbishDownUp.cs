/*
 * Replays a short drop each time the object is enabled. OnEnable snaps it to rubbishStartPos and
 * restarts TimeCheck, which moves it to rubbishEndPos over 0.9 s and deactivates it after 1 s.
 * Deactivation halts the coroutine, so the next enable starts fresh.
 */
using UnityEngine;
using System.Collections;

public class ep236_C3_rubbishDownUp : MonoBehaviour {
    public Transform rubbishStartPos;
    public Transform rubbishEndPos;

    private bool startDelayBool;

    // Use this for initialization
    void Start() {
    }

    void OnEnable() {
        this.gameObject.transform.position = rubbishStartPos.position;
        startDelayBool = true;
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    // Update is called once per frame
	void Update () {
			}

   IEnumerator TimeCheck() {
        while (true) {
            if (startDelayBool) {
                startDelayBool = false;
                iTween.MoveTo(this.gameObject, iTween.Hash("position", rubbishEndPos.position, "time", 0.9f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(1);
                this.gameObject.SetActive(false);
            }
            yield return null;
        }
    }
}
