/*
 * Drives a two-tap matching step for each item. The first tap picks one of checkItem (tag
 * CollisionBox) and asks subGameController to show its guide and choices. The second tap lands on
 * a TargetPoint choice, which is judged by its bCorrect flag. Results go out by SendMessage to
 * subGameController and to actionItemPlayer, which also runs the idle timer. The raycast result
 * lives in the shared hit field, so GetSelectIndex and SetSuccessStep read whatever the last
 * isItemClickedWithTag call found. Every handled tap calls ActionStop, so ActionStart must arrive
 * again before the next tap counts.
 */
using UnityEngine;

public class E301C202_ControllerGame : MonoBehaviour {
    public Camera cam;

    public GameObject[] checkItem;
    public GameObject[] guideEffect;
    public GameObject subGameController;
    public GameObject actionItemPlayer;

    private RaycastHit hit;

    private bool bActionStart = false;
    private bool bMainStep = false;

    /// <summary>
    /// One finished flag per item. Its length, 4, is also the success count that ends the game and
    /// the number of guideEffect entries used.
    /// </summary>
    private bool[] bStepEnd = new bool[4];
    private int selectedIndex = 0;
    private int successCount = 0; 

    void Start() {
        for (int i = 0; i < bStepEnd.Length; ++i) {
            bStepEnd[i] = false;
        }
    }

    void Update() {
        if (!bActionStart) return;

        // Reacts only to the newest touch, and only in the frame it begins.
        if ( Input.touchCount > 0 
            && Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Began ) {
            CheckProcess();
        }
    }

    void CheckProcess() {
        if ( !bMainStep && isItemClickedWithTag("CollisionBox") ) {
            selectedIndex = GetSelectIndex();
            // A tap on a finished item is ignored and input stays on.
            if (bStepEnd[selectedIndex])
                return;

            // bMainStep is flipped before ActionStop, so ActionStop turns off the effects of the
            // stage that just ended. Here that means the local guide effects; in the branch below
            // it means the sub-game's effects.
            bMainStep = true;
            subGameController.SendMessage("GuidePlay", selectedIndex, SendMessageOptions.DontRequireReceiver);

            ActionStop();
        }
        else if ( bMainStep && isItemClickedWithTag("TargetPoint") ) {
            bMainStep = false;

            ActionStop();

            // The hit choice must carry E301C202_UICheckItem.
            if ( hit.transform.gameObject.GetComponent<E301C202_UICheckItem>().bCorrect )
                SetSuccessStep();
            else SetFailStep();
        }
    }
    
    bool isItemClickedWithTag(string tag) {
        Ray ray = cam.ScreenPointToRay( Input.GetTouch(Input.touchCount - 1).position );

        if (Physics.Raycast(ray, out hit, 10000) 
            && hit.transform.CompareTag(tag)) {
            return true;
        }

        return false;
    }

    int GetSelectIndex() {
        // Falls back to 0 when the hit object is not in checkItem. If an object appears twice, the
        // last match wins.
        int selectedIndex = 0;

        for (int i = 0; i < checkItem.Length; ++i) {
            if ( checkItem[i] == hit.transform.gameObject ) {
                selectedIndex = i;
            }
        }

        return selectedIndex;
    }

    void SetSuccessStep() {
        bStepEnd[selectedIndex] = true;

        subGameController.SendMessage("SetSuccess", hit.transform.gameObject, SendMessageOptions.DontRequireReceiver);
        actionItemPlayer.SendMessage("SetSuccessStep", SendMessageOptions.DontRequireReceiver);

        ++successCount;

        // For example, after the fourth distinct item succeeds, successCount is 4, which reaches
        // bStepEnd.Length, and GameEnd is sent.
        if (successCount >= bStepEnd.Length)
            actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
    }

    void SetFailStep() {
        subGameController.SendMessage("SetFail", SendMessageOptions.DontRequireReceiver);
        actionItemPlayer.SendMessage("SetFailStep", SendMessageOptions.DontRequireReceiver);
    }

    void ActionStart() {
        bActionStart = true;

        actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);

        // Outside a main step, the guides mark the items still open; inside one, the sub-game's
        // guides mark the choices. RequireReceiver makes Unity log an error if subGameController
        // has no StartGuideEffect.
        if (!bMainStep)
            StartGuideEffect();
        else subGameController.SendMessage("StartGuideEffect", SendMessageOptions.RequireReceiver);
    }

    void ActionStop() {
        bActionStart = false;

        actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);

        if (bMainStep)
            StopGuideEFfect();
        else subGameController.SendMessage("StopGuideEffect", SendMessageOptions.DontRequireReceiver);
    }

    void StartGuideEffect() {
        for (int i = 0; i < bStepEnd.Length; ++i) {
            if (bStepEnd[i]) continue;

            guideEffect[i].SetActive(true);
        }
    }

    /// <summary>
    /// Turns off every guide, finished or not.
    /// </summary>
    void StopGuideEFfect() {
        for (int i = 0; i < bStepEnd.Length; ++i) {
            guideEffect[i].SetActive(false);
        }
    }
}
