/*
 * Runs a four-round pick game. Start draws a random order of the indices 0 to 3 and sets a target
 * spinning. Each mouse release then either stops the spin on the current round's index or checks a
 * clicked item against that index. Results go by SendMessage to the rolling target and to the
 * action player. bRollingStart decides what a release means: true stops the spin, false reads the
 * release as an item pick.
 */
using UnityEngine;

public class ReviewE202C1_ControllerGame : MonoBehaviour {

    public Camera cam;
    public GameObject rollingTarget;
    public GameObject actionItemPlayer;
    public GameObject guideEffect;
    /// <summary>
    /// Update ignores all input while this is false; ActionStart sets it and ActionStop clears it.
    /// </summary>
    public bool bActionStart;
    public bool bRollingStart = true;
    public AudioSource spinSound;

    /// <summary>
    /// Round order: a permutation of 0 to 3 filled by SetRandomIndex. curIndex marks the current
    /// round, and the game ends after all four entries.
    /// </summary>
    private int[] selectIndex = new int[4];
    private int curIndex;
    private float basicAmountRotationY;

    private GameObject hitObj;
    private int selectUIItemIndex;

	// Use this for initialization
	void Start () {
        SetRandomIndex();
        basicAmountRotationY = rollingTarget.GetComponent<LoopRotateObject>().amountRotate.y;
        ActionStart();
    }
	
	// Update is called once per frame
	void Update () {
        if (!bActionStart)
            return;

        if (Input.GetMouseButtonUp(0))
        {
            if (bRollingStart)
            {
                float endRadian;
                float curRadian = rollingTarget.GetComponent<LoopRotateObject>().GetCurRotate().y;

                // (360 - cur) / 360 is the fraction of a turn left back to 0, and each index adds
                // a quarter. Example: cur 90 and index 2 give -2 + 0.75 + 0.5 = -0.75.
                endRadian = -2 + (360 - curRadian) / 360 + selectIndex[curIndex] * 0.25f;

                Debug.Log("radian : " + endRadian);

                // This must run while bRollingStart is still true, because ActionStop only stops
                // the auto-rolling, guide effect and sound under that flag. The flag is cleared at
                // the end of this block.
                ActionStop();
                rollingTarget.SendMessage("SetAmountRotate", new Vector3(0, endRadian, 0), SendMessageOptions.DontRequireReceiver);
                rollingTarget.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

                actionItemPlayer.SendMessage("SetIndex", selectIndex[curIndex], SendMessageOptions.DontRequireReceiver);
                actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
                bRollingStart = false;
            }else if (isCheckUIItemClick())
            {
                if (selectUIItemIndex == selectIndex[curIndex])
                {
                    actionItemPlayer.SendMessage("SetIndex", selectUIItemIndex, SendMessageOptions.DontRequireReceiver);
                    actionItemPlayer.SendMessage("SetSuccessStep", SendMessageOptions.DontRequireReceiver);
                    curIndex++;
                    
                    if(curIndex >= selectIndex.Length)
                    {
                        actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        bRollingStart = true;
                    }
                }
                else
                {
                    // A wrong pick keeps the same round and leaves bRollingStart false, so the
                    // next release is read as another pick.
                    actionItemPlayer.SendMessage("SetFailIndex", selectUIItemIndex, SendMessageOptions.DontRequireReceiver);
                    actionItemPlayer.SendMessage("SetFailStep", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    /// <summary>
    /// Casts a ray up to 1000 units through the mouse position. Only a hit tagged "Player" counts,
    /// and that object must carry a ReviewE202C1_GameItem, whose index goes into selectUIItemIndex.
    /// </summary>
    bool isCheckUIItemClick()
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 1000))
        {
            if (hit.transform.gameObject.tag == "Player")
            {
                hitObj = hit.transform.gameObject;
                selectUIItemIndex = hitObj.GetComponent<ReviewE202C1_GameItem>().index;

                Debug.Log("ui indesx : " + selectUIItemIndex);
                return true;
            }
        }
        return false;
    }

    void ActionStart()
    {
        bActionStart = true;
        if (bRollingStart)
        {
	     guideEffect.SetActive(true);
            rollingTarget.SendMessage("AutoRollingStart", SendMessageOptions.DontRequireReceiver);
            spinSound.Play();
        }
    }

    void ActionStop()
    {
        bActionStart = false;
        if (bRollingStart)
        {
	     guideEffect.SetActive(false);
            rollingTarget.SendMessage("AutoRollingStop", SendMessageOptions.DontRequireReceiver);
            spinSound.Stop();
        }
    }

    /// <summary>
    /// Draws values in 0 to 3 and keeps only the ones not yet stored, until all four slots are
    /// filled. For example, the draws 2, 2, 0, 3, 0, 1 give the order 2, 0, 3, 1.
    /// </summary>
    void SetRandomIndex()
    {
        int randIndex;
        int index = 0;

        while (true)
        {
            bool isCheck = false;
            randIndex = Random.Range(0, selectIndex.Length);
            for (int i = 0; i < index; i++)
            {
                if (selectIndex[i] == randIndex)
                {
                    isCheck = true;
                }
            }

            if (!isCheck)
            {
                selectIndex[index] = randIndex;
                index++;
            }

            if (index >= selectIndex.Length)
                break;

        }

        for(int i=0; i < selectIndex.Length; i++)
        {
            Debug.Log("" + i + " : "+selectIndex[i]);
        }
    }
}
