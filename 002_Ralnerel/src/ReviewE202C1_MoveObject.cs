/*
 * Moves target objects to matching transforms with iTween when ActionStart arrives. In index mode
 * only the target picked by the last SetIndex moves. Otherwise every target moves to the transform
 * at its own array position, each one starting intervalTime after the one before, so moveTrasform
 * needs at least as many entries as target.
 */
using UnityEngine;

public class ReviewE202C1_MoveObject : MonoBehaviour {

    public GameObject[] target;
    public Transform[] moveTrasform;
    public float playTime;
    public float delayTime;
    public float intervalTime;
    public iTween.EaseType easetype;
    public bool bIndexMode;

    private int selectIndex;
    private int[] moveFlag;

    // Use this for initialization
    void Start () {
	
	}
	
    void ActionStart()
    {
        if (bIndexMode)
        {
            iTween.MoveTo(target[selectIndex], iTween.Hash(
            "position", moveTrasform[selectIndex].position, "delay", delayTime, "time", playTime, "easetype", easetype));
        }
        else
        {
            moveFlag = new int[target.Length];
            int index = 0;

            foreach(GameObject _target in target)
            {
                if(moveFlag[index] == 0)
                {
                    // The delay grows with the position in the array. For example, delay 0.5 and
                    // interval 0.2 start the third target after 0.9 s.
                    iTween.MoveTo(_target, iTween.Hash(
                        "position", moveTrasform[index].position, "delay", (delayTime+(index*intervalTime)), "time", playTime, "easetype", easetype));

                    index++;
                }
            }
        }
    }

    void SetIndex(int index)
    {
        selectIndex = index;
    }
}
