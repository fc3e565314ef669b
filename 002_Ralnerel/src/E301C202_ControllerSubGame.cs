/*
 * Shows the guide cutscene and the pair of choice objects for the item picked in
 * E301C202_ControllerGame, then settles the pair when that controller reports a result. GuidePlay
 * sets curItemIndex, and SetUIMenu, SetSuccess and SetFail all read it, so a result always applies
 * to the last guided item.
 */
using UnityEngine;

public class E301C202_ControllerSubGame : MonoBehaviour {
    public E301C2_RandomItemIndex randomItemIndex;

    public GameObject[] guideCutscene;
    public GameObject[] ui01;
    public GameObject[] ui02;
    public GameObject[] guideEffect;

    public GameObject controller;

    private int curItemIndex = 0; 
    
    void GuidePlay(int index) {
        curItemIndex = GetRealIndex(index);

        guideCutscene[curItemIndex].SetActive(true);
        
        SetUIMenu();
    }

    /// <summary>
    /// Maps a group index to a flat index across guideCutscene, ui01 and ui02. It adds the sizes of
    /// the earlier groups to the group-local index from randomItemIndex. For example,
    /// itemTotalCount {3,2,…}, index 2 and a local index of 1 give 1 + 3 + 2 = 6.
    /// </summary>
    int GetRealIndex(int index) {
        int curIndex = randomItemIndex.GetItemIndexOf(index);

        for (int i = 0; i < index; ++i)
            curIndex += randomItemIndex.itemTotalCount[i];

        return curIndex;
    }

    void SetUIMenu() {
        ui01[curItemIndex].SetActive(true);
        ui02[curItemIndex].SetActive(true);

        // The int overload excludes the upper bound, so this is 0 or 1, and it decides which
        // choice slides left.
        int randomIndex = Random.Range(0, 2);

        if (randomIndex == 0) {
            ui01[curItemIndex].SendMessage( "MoveLeft", SendMessageOptions.DontRequireReceiver );
            ui02[curItemIndex].SendMessage( "MoveRight", SendMessageOptions.DontRequireReceiver );
        }
        else {
            ui01[curItemIndex].SendMessage( "MoveRight", SendMessageOptions.DontRequireReceiver );
            ui02[curItemIndex].SendMessage( "MoveLeft", SendMessageOptions.DontRequireReceiver );
        }
    }

    void SetSuccess(GameObject successObj) {
        // The tapped choice slides back to its start and stays shown. The other choice is pushed
        // 0.5 along z.
        if ( ui01[curItemIndex] == successObj ) {
            ui01[curItemIndex].SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);

            iTween.MoveBy(ui02[curItemIndex],
                iTween.Hash("z", -0.5f));
        }
        else {
            ui02[curItemIndex].SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);

            iTween.MoveBy(ui01[curItemIndex],
                iTween.Hash("z", -0.5f));
        }

        // The reply goes to controller, not back to the choice.
        controller.SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);
    }

    void SetFail() {
        // On a fail, both choices are pushed back and neither is hidden here.
        iTween.MoveBy(ui01[curItemIndex],
                                        iTween.Hash("z", -0.5f));

        iTween.MoveBy(ui02[curItemIndex],
                                        iTween.Hash("z", -0.5f));
    }
    
    void StartGuideEffect() {
        for (int i = 0; i < guideEffect.Length; ++i)
            guideEffect[i].SetActive(true);
    }

    void StopGuideEffect() {
        for (int i = 0; i < guideEffect.Length; ++i)
            guideEffect[i].SetActive(false);
    }
}
