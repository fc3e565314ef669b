/*
 * Handles one tap-the-right-object step. While bStart is set, a tap whose ray hits a UFO-tagged
 * object within 100 units closes input and the idle timer, places the brush and a touch effect
 * there, hides every obj, and shows a random success dialog with successScene. Any other hit shows
 * a random fail dialog and shakes the camera. While bTime is set, an idle countdown of waitTime
 * shows the wait dialog and hand effect. ClickEnable and ClickDisable switch both flags together,
 * and CompleteAction spawns a random completion effect where the UFO was.
 */
using UnityEngine;

public class gameManagerBrush_e111w1 : MonoBehaviour {

    private Ray ray;
    private RaycastHit hit;

    private float limitTime;
    private GameObject clone;
    private GameObject clone2;

    private Vector3 hitOriginPos;
    private Vector3 hitOriginScale;

    public Camera cam;

    public bool bStart;
    public bool bTime;

    public GameObject[] obj;
    public GameObject shakeCam;
    public GameObject brush;
    public GameObject touchEff;
    public GameObject[] completeEff;
    public GameObject[] successDialog;
    public GameObject[] failDialog;
    public GameObject waitDialog;
    public GameObject waitHandEff;

    public GameObject successScene;

    public float waitTime = 15f;
    //=========================

    // Use this for initialization
    void Start () {
        limitTime = waitTime;
	}
	
	// Update is called once per frame
	void Update () {
        if(bStart)
        {
            InputListener();
        }

        if(bTime)
        {
            TimeCheck();
        }
    }

    private void InputListener()
    {
        // A tap that hits no collider within 100 units does nothing, neither success nor failure.
        if (SHGameBase.GetTouch(cam, out ray) && bStart && Physics.Raycast(ray, out hit, 100f))
        {
                if (hit.transform.gameObject.tag == "UFO")
                {
                    ClickDisable();

                    limitTime = waitTime;
                    waitHandEff.SetActive(false);

                    hitOriginPos = hit.transform.position;
                    hitOriginScale = hit.transform.localScale;
                    hit.transform.localScale = hitOriginScale * 1.05f;

                    brush.transform.position = hitOriginPos;
                    // The brush is placed at the hit position offset by -1 on x and -1.75 on y;
                    // e.g. a hit at (2, 3, 0) puts it at (1, 1.25, 0).
                    brush.transform.position = new Vector3(brush.transform.position.x - 1f, brush.transform.position.y - 1.75f, brush.transform.position.z);

                    clone = Instantiate(touchEff, hit.transform.position, Quaternion.Euler(90f, 0, 0)) as GameObject;
                    if (clone != null)
                    {
                        clone.SetActive(true);
                    }

                    SuccessAction();
                }
                else
                {
                    // The int Random.Range excludes its upper bound, so any failDialog entry from
                    // 0 to Length - 1 can be chosen.
                    failDialog[UnityEngine.Random.Range(0, failDialog.Length)].SetActive(true);

                    shakeCam.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
        }
    }

    private void SuccessAction()
    {
        hit.transform.localScale = hitOriginScale;

        for(int i=0; i<obj.Length; i++)
        {
            obj[i].SetActive(false);
        }

        successDialog[UnityEngine.Random.Range(0, successDialog.Length)].SetActive(true);
        successScene.SetActive(true);
    }

    private void CompleteAction()
    {
        int rand = UnityEngine.Random.Range(0, completeEff.Length);

        // hitOriginPos is set only by a UFO tap, so this spawns at the last tapped UFO, or at the
        // origin if none has been tapped.
        clone2 = Instantiate(completeEff[rand], hitOriginPos, Quaternion.Euler(90f, 0, 0)) as GameObject;
        if (clone2 != null)
        {
            clone2.SetActive(true);
        }

        brush.SetActive(false);
    }


    private void TimeCheck()
    {
        limitTime -= Time.deltaTime;

        // The countdown restarts from waitTime each time it expires, so the wait dialog and hand
        // effect are activated every waitTime seconds while bTime stays set.
        if(bTime && limitTime < 0)
        {
            limitTime = waitTime;

            waitDialog.SetActive(true);
            waitHandEff.SetActive(true);
        }


    }

    private void ClickEnable()
    {
        bStart = true;
        bTime = true;
    }

    private void ClickDisable()
    {
        bStart = false;
        bTime = false;
    }
}
