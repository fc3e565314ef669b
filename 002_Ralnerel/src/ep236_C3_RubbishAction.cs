/*
 * Animates one randomly chosen piece of rubbish that lands in place and is then cleared by one of
 * three tools. Start picks the variant, and the variant fixes the tool. When a collider named like
 * checkCube enters, the car receives BrushAction, DustonPanAction or HooverAction, and a matching
 * flag is set. ActionDownRubbish and the trigger both restart the TimeCheck polling coroutine,
 * which runs the timed sequence for whichever flag is set. Each cleaning sequence ends by
 * destroying this object.
 */
using UnityEngine;
using System.Collections;

public class ep236_C3_RubbishAction : MonoBehaviour {
    public GameObject[] randomSelectRubbish;
    public GameObject checkCube;
    public GameObject hooverPos;

    public GameObject dustPanAniObj;

    public Transform[] rubbishPos;
    public GameObject rubbishCar;
    public GameObject mainController;

    public GameObject[] effRedBlueGreen;
	
	private bool rubbiMoveBool;
    private bool downDuringBool;
    private bool actionCheckBool;

    private bool brushDelayBool;
    private bool dustonPanDelayBool;
    private bool hooverDelayBool;
	
    public GameObject[] successDialog;
    public GameObject[] failDialog;
    
    public GameObject rubbishDownSound;

    /// <summary>
    /// Variant index 0, 1 or 2 from Start; it picks the visible rubbish, the tool message, the
    /// sequence in TimeCheck and the effect entry.
    /// </summary>
    private int rubbishNumber;

    /// <summary>
    /// Holds the last spawned effect, so that a new effect replaces it and the sequences can remove
    /// it.
    /// </summary>
    private GameObject tempObj;

    void OnTriggerEnter(Collider obj) {
        if (checkCube.name == obj.name) {
            if (rubbishNumber == 0) {
                rubbishCar.SendMessage("BrushAction", SendMessageOptions.DontRequireReceiver);
                brushDelayBool = true;
                // Restarting by name stops any earlier TimeCheck run partway through its waits, so
                // only one loop polls the flags.
                StopCoroutine("TimeCheck");
                StartCoroutine("TimeCheck");
            }
            else if (rubbishNumber == 1) {
                rubbishCar.SendMessage("DustonPanAction", SendMessageOptions.DontRequireReceiver);
                dustonPanDelayBool = true;
                StopCoroutine("TimeCheck");
                StartCoroutine("TimeCheck");
            }
            else if (rubbishNumber == 2) {
                rubbishCar.SendMessage("HooverAction", SendMessageOptions.DontRequireReceiver);
                hooverDelayBool = true;
                StopCoroutine("TimeCheck");
                StartCoroutine("TimeCheck");
            }

        }
    }

    /// <summary>
    /// Replaces any previous effect with a clone of effRedBlueGreen[Index], placed at rubbishPos[1]
    /// with the template's rotation.
    /// </summary>
    void EffRedBlueGreen(int Index) {
        DestroyEffRubbish();
        GameObject go = Instantiate(effRedBlueGreen[Index], rubbishPos[1].transform.position, effRedBlueGreen[Index].transform.rotation) as GameObject;
        tempObj = go;
        tempObj.SetActive(true);
    }

    void DestroyEffRubbish() {
        if (tempObj != null) {
            Destroy(tempObj);
        }
    }

    void Start() {
        // The integer overload of Random.Range excludes its upper bound, so this yields 0 to 2,
        // and randomSelectRubbish needs at least three entries.
        rubbishNumber = Random.Range(0, 3);
        randomSelectRubbish[rubbishNumber].SetActive(true);
    }

    void ActionDownRubbish() {

        this.gameObject.transform.position = rubbishPos[0].position;

        downDuringBool = true;
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    void FailDialog() {
        // Picks 0 to 4, so failDialog needs at least five entries.
        int randomNumber = Random.Range(0, 5);
        failDialog[randomNumber].SetActive(true);
    }

	void Update () {
			}

   /// <summary>
   /// Handles at most one flag per pass and clears it before waiting, so each sequence runs once.
   /// Brush waits 1 s, shrinks the rubbish over 1.3 s, and shows the effect 1.7 s later. Dustpan
   /// shows dustPanAniObj and hides the rubbish after 1.2 s. Hoover shrinks the rubbish while
   /// moving it to hooverPos over 1.5 s. Each then keeps the effect for 3.1 s and destroys it and
   /// this object, which ends the loop.
   /// </summary>
   IEnumerator TimeCheck() {
        while (true) {
            if (downDuringBool) {
                downDuringBool = false;
                iTween.MoveTo(this.gameObject, iTween.Hash("position", rubbishPos[1].position, "time", 1.0f, "easetype", iTween.EaseType.linear));
                // Waits slightly longer than the 1 s fall before activating the landing sound
                // object.
                yield return new WaitForSeconds(1.1f);
                rubbishDownSound.SetActive(true);
            }
            else if (brushDelayBool) {
                brushDelayBool = false;
                yield return new WaitForSeconds(0.5f);
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "z", 0.001f, "time", 1.3f));
                yield return new WaitForSeconds(1.4f);
                yield return new WaitForSeconds(0.3f);
                EffRedBlueGreen(rubbishNumber);
                yield return new WaitForSeconds(3.1f);
                DestroyEffRubbish();
                Destroy(this.gameObject);
            }
            else if (dustonPanDelayBool) {
                dustonPanDelayBool = false;
                yield return new WaitForSeconds(0.5f);
                yield return new WaitForSeconds(0.7f);
                dustPanAniObj.SetActive(true);
                randomSelectRubbish[rubbishNumber].SetActive(false);
                yield return new WaitForSeconds(0.3f);
                EffRedBlueGreen(rubbishNumber);
                yield return new WaitForSeconds(3.1f);
                DestroyEffRubbish();
                Destroy(this.gameObject);
            }
            else if (hooverDelayBool) {
                hooverDelayBool = false;
                yield return new WaitForSeconds(0.5f);
                yield return new WaitForSeconds(0.5f);
                iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.001f, "y", 0.001f, "z", 0.001f, "time", 1.5f));
                iTween.MoveTo(this.gameObject, iTween.Hash("position", hooverPos.transform.position, "time", 1.5f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(1.6f);
                yield return new WaitForSeconds(0.3f);
                EffRedBlueGreen(rubbishNumber);
                yield return new WaitForSeconds(3.1f);
                DestroyEffRubbish();
                Destroy(this.gameObject);
            }
            yield return null;
        }
    }
}
