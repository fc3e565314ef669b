/*
 * Controls four whole strawberries and the eight pieces they split into. Moving_Strawberry_Group
 * advances each whole strawberry one pose, staggered by delayTime. Splited_fruit_N marks
 * strawberry N as split, and Split_Strawberry_Group then advances the two pieces of each marked
 * strawberry one pose each, staggered by delayTime_split. Whole strawberries stop at their last
 * pose, while pieces wrap back to their first pose.
 */
using UnityEngine;
using System.Collections;

public class StrawberryCon_003_c1 : MonoBehaviour {

    /// <summary>
    /// Whole strawberries; index N pairs with trans_strawberry_N, tweenTime_strawberry_N,
    /// soundFruits[N] and moveState[N].
    /// </summary>
    public GameObject[] strawberry = new GameObject[4];

    public GameObject[] soundFruits = new GameObject[4];

    public Transform[] trans_strawberry_0;
    public float[] tweenTime_strawberry_0;
    public Transform[] trans_strawberry_1;
    public float[] tweenTime_strawberry_1;
    public Transform[] trans_strawberry_2;
    public float[] tweenTime_strawberry_2;
    public Transform[] trans_strawberry_3;
    public float[] tweenTime_strawberry_3;
    public float delayTime;

    /// <summary>
    /// Next pose index for each whole strawberry.
    /// </summary>
    int[] moveState = new int[4];

    /// <summary>
    /// Set by Splited_fruit_N; decides which piece pairs Split_StrawberryGroup moves.
    /// </summary>
    bool[] isSplited = new bool[4];

    #region 쪼개진 딸기 설정
    //0
    public Transform[] trans_split_strawberry_0;
    public float[] tweenTime_split_strawberry_0;

    public Transform[] trans_split_strawberry_1;
    public float[] tweenTime_split_strawberry_1;
  
    //1
    public Transform[] trans_split_strawberry_2;
    public float[] tweenTime_split_strawberry_2;
    public Transform[] trans_split_strawberry_3;
    public float[] tweenTime_split_strawberry_3;

    //2
    public Transform[] trans_split_strawberry_4;
    public float[] tweenTime_split_strawberry_4;
    public Transform[] trans_split_strawberry_5;
    public float[] tweenTime_split_strawberry_5;

    //3
    public Transform[] trans_split_strawberry_6;
    public float[] tweenTime_split_strawberry_6;
    public Transform[] trans_split_strawberry_7;
    public float[] tweenTime_split_strawberry_7;

    /// <summary>
    /// Pieces 2N and 2N+1 belong to strawberry N, matching the pairs in Split_StrawberryGroup;
    /// piece K uses trans_split_strawberry_K and tweenTime_split_strawberry_K.
    /// </summary>
    public GameObject[] split_strawberry = new GameObject[8];

    public GameObject[] soundFruits_split = new GameObject[8];

    /// <summary>
    /// Next pose index for each piece; it wraps to 0 after the last pose.
    /// </summary>
    int[] moveState_split = new int[8];
    #endregion

    public float delayTime_split;

	// Use this for initialization
	void Start () {
	    for(int i=0; i<isSplited.Length; ++i)
        {
            moveState[i] = 0;
            isSplited[i] = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Moving_Strawberry_Group()
    {
        StartCoroutine("Moving_StrawberryGroup");
    }

    /// <summary>
    /// Strawberry 0 moves at once, and 1, 2 and 3 follow at delayTime intervals, so with delayTime
    /// 0.5 the last one moves 1.5 seconds after the first.
    /// </summary>
    IEnumerator Moving_StrawberryGroup()
    {
        Moving_Strawberry_0();
        yield return new WaitForSeconds(delayTime);
        Moving_Strawberry_1();
        yield return new WaitForSeconds(delayTime);
        Moving_Strawberry_2();
        yield return new WaitForSeconds(delayTime);
        Moving_Strawberry_3();
    }

    void Split_Strawberry_Group()
    {
        StartCoroutine("Split_StrawberryGroup");
    }

    /// <summary>
    /// Only split strawberries move their pieces, and every piece move except the last is followed
    /// by a delayTime_split wait. If only strawberries 1 and 3 are split, pieces 2, 3, 6 and 7 move
    /// in that order with three waits between them.
    /// </summary>
    IEnumerator Split_StrawberryGroup()
    {
        if(isSplited[0])
        {
            Split_Strawberry_0();
            yield return new WaitForSeconds(delayTime_split);
            Split_Strawberry_1();
            yield return new WaitForSeconds(delayTime_split);
        }

        if(isSplited[1])
        {
            Split_Strawberry_2();
            yield return new WaitForSeconds(delayTime_split);
            Split_Strawberry_3();
            yield return new WaitForSeconds(delayTime_split);
        }

        if(isSplited[2])
        {
            Split_Strawberry_4();
            yield return new WaitForSeconds(delayTime_split);
            Split_Strawberry_5();
            yield return new WaitForSeconds(delayTime_split);
        }

        if(isSplited[3])
        {
            Split_Strawberry_6();
            yield return new WaitForSeconds(delayTime_split);
            Split_Strawberry_7();
        }
    }

    /// <summary>
    /// Unlike the pieces, an inactive strawberry is not shown here: the call returns without moving
    /// or advancing moveState. Past the last pose it only logs.
    /// </summary>
    void Moving_Strawberry_0()
    {
        if(moveState[0] >= trans_strawberry_0.Length)
        {
            Debug.Log("!The Strawberry0 move over transform's length");
            return;
        }

        if(!strawberry[0].activeSelf)
            return;

        //값 초기화
        strawberry[0].transform.position = trans_strawberry_0[moveState[0]].position;

        //위치 이동
        ITweenRotate(strawberry[0], trans_strawberry_0[moveState[0]].rotation.eulerAngles, tweenTime_strawberry_0[moveState[0]], 0f);

        if( soundFruits[0] != null)
        {
            soundFruits[0].SendMessage("ActionStart");
        }

        moveState[0] += 1;
    }

    /// <summary>
    /// Same steps as Moving_Strawberry_0 for strawberry 1.
    /// </summary>
    void Moving_Strawberry_1()
    {
        if(moveState[1] >= trans_strawberry_1.Length)
        {
            Debug.Log("!The Strawberry1 move over transform's length");
            return;
        }

        if(!strawberry[1].activeSelf)
            return;

        //값 초기화
        strawberry[1].transform.position = trans_strawberry_1[moveState[1]].position;

        //위치 이동
        ITweenRotate(strawberry[1], trans_strawberry_1[moveState[1]].rotation.eulerAngles, tweenTime_strawberry_1[moveState[1]], 0f);

        if( soundFruits[1] != null)
        {
            soundFruits[1].SendMessage("ActionStart");
        }

        moveState[1] += 1;
    }

    /// <summary>
    /// Same steps for strawberry 2.
    /// </summary>
    void Moving_Strawberry_2()
    {
        if(moveState[2] >= trans_strawberry_2.Length)
        {
            Debug.Log("!The Strawberry2 move over transform's length");
            return;
        }

        if(!strawberry[2].activeSelf)
            return;

        //값 초기화
        strawberry[2].transform.position = trans_strawberry_2[moveState[2]].position;

        //위치 이동
        ITweenRotate(strawberry[2], trans_strawberry_2[moveState[2]].rotation.eulerAngles, tweenTime_strawberry_2[moveState[2]], 0f);

        if( soundFruits[2] != null)
        {
            soundFruits[2].SendMessage("ActionStart");
        }

        moveState[2] += 1;
    }

    /// <summary>
    /// Same steps for strawberry 3.
    /// </summary>
    void Moving_Strawberry_3()
    {
        if(moveState[3] >= trans_strawberry_3.Length)
        {
            Debug.Log("!The Strawberry3 move over transform's length");
            return;
        }

        if(!strawberry[3].activeSelf)
            return;

        //값 초기화
        strawberry[3].transform.position = trans_strawberry_3[moveState[3]].position;

        //위치 이동
        ITweenRotate(strawberry[3], trans_strawberry_3[moveState[3]].rotation.eulerAngles, tweenTime_strawberry_3[moveState[3]], 0f);

        if( soundFruits[3] != null)
        {
            soundFruits[3].SendMessage("ActionStart");
        }

        moveState[3] += 1;
    }

    /// <summary>
    /// Marks strawberry 0 as split; nothing in this class clears the mark.
    /// </summary>
    void Splited_fruit_0()
    {
        isSplited[0] = true;
    }

    void Splited_fruit_1()
    {
        isSplited[1] = true;
    }

    void Splited_fruit_2()
    {
        isSplited[2] = true;
    }

    void Splited_fruit_3()
    {
        isSplited[3] = true;
    }

    /// <summary>
    /// Reaching the end resets the index to 0 instead of stopping, so with 3 poses successive calls
    /// use poses 0, 1, 2, 0, 1. The array therefore needs at least one pose. The piece is
    /// activated, snapped to the pose, tweened to its rotation and then its index advances.
    /// </summary>
    void Split_Strawberry_0()
    {
        if(moveState_split[0] >= trans_split_strawberry_0.Length)
        {
            Debug.Log("The Splited Strawberry0 move firstPoint! ");
            moveState_split[0] = 0;
        }

        if(!split_strawberry[0].activeSelf)
            split_strawberry[0].SetActive(true);

        split_strawberry[0].transform.position = trans_split_strawberry_0[moveState_split[0]].position;
        ITweenRotate(split_strawberry[0], 
                     trans_split_strawberry_0[moveState_split[0]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_0[moveState_split[0]], 
                     0f);

        if( soundFruits_split[0] != null)
        {
            soundFruits_split[0].SendMessage("ActionStart");
        }

        moveState_split[0] += 1;
    }

    /// <summary>
    /// Second piece of strawberry 0; same wrap-around stepping.
    /// </summary>
    void Split_Strawberry_1()
    {
        if(moveState_split[1] >= trans_split_strawberry_1.Length)
        {
            Debug.Log("The Splited Strawberry1 move firstPoint! ");
            moveState_split[1] = 0;
        }

        if(!split_strawberry[1].activeSelf)
            split_strawberry[1].SetActive(true);

        split_strawberry[1].transform.position = trans_split_strawberry_1[moveState_split[1]].position;
        ITweenRotate(split_strawberry[1], 
                     trans_split_strawberry_1[moveState_split[1]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_1[moveState_split[1]], 
                     0f);

        if( soundFruits_split[1] != null)
        {
            soundFruits_split[1].SendMessage("ActionStart");
        }

        moveState_split[1] += 1;
    }

    /// <summary>
    /// First piece of strawberry 1.
    /// </summary>
    void Split_Strawberry_2()
    {
        if(moveState_split[2] >= trans_split_strawberry_2.Length)
        {
            Debug.Log("The Splited Strawberry2 move firstPoint! ");
            moveState_split[2] = 0;
        }

        if(!split_strawberry[2].activeSelf)
            split_strawberry[2].SetActive(true);

        split_strawberry[2].transform.position = trans_split_strawberry_2[moveState_split[2]].position;
        ITweenRotate(split_strawberry[2], 
                     trans_split_strawberry_2[moveState_split[2]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_2[moveState_split[2]], 
                     0f);

        if( soundFruits_split[2] != null)
        {
            soundFruits_split[2].SendMessage("ActionStart");
        }

        moveState_split[2] += 1;
    }
    /// <summary>
    /// Second piece of strawberry 1.
    /// </summary>
    void Split_Strawberry_3()
    {
        if(moveState_split[3] >= trans_split_strawberry_3.Length)
        {
            Debug.Log("The Splited Strawberry3 move firstPoint! ");
            moveState_split[3] = 0;
        }

        if(!split_strawberry[3].activeSelf)
            split_strawberry[3].SetActive(true);

        split_strawberry[3].transform.position = trans_split_strawberry_3[moveState_split[3]].position;
        ITweenRotate(split_strawberry[3], 
                     trans_split_strawberry_3[moveState_split[3]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_3[moveState_split[3]], 
                     0f);

        if( soundFruits_split[3] != null)
        {
            soundFruits_split[3].SendMessage("ActionStart");
        }

        moveState_split[3] += 1;
    }

    /// <summary>
    /// First piece of strawberry 2.
    /// </summary>
    void Split_Strawberry_4()
    {
        if(moveState_split[4] >= trans_split_strawberry_4.Length)
        {
            Debug.Log("The Splited Strawberry4 move firstPoint! ");
            moveState_split[4] = 0;
        }

        if(!split_strawberry[4].activeSelf)
            split_strawberry[4].SetActive(true);

        split_strawberry[4].transform.position = trans_split_strawberry_4[moveState_split[4]].position;
        ITweenRotate(split_strawberry[4], 
                     trans_split_strawberry_4[moveState_split[4]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_4[moveState_split[4]], 
                     0f);

        if( soundFruits_split[4] != null)
        {
            soundFruits_split[4].SendMessage("ActionStart");
        }

        moveState_split[4] += 1;
    }

    /// <summary>
    /// Second piece of strawberry 2.
    /// </summary>
    void Split_Strawberry_5()
    {
        if(moveState_split[5] >= trans_split_strawberry_5.Length)
        {
            Debug.Log("The Splited Strawberry5 move firstPoint! ");
            moveState_split[5] = 0;
        }

        if(!split_strawberry[5].activeSelf)
            split_strawberry[5].SetActive(true);

        split_strawberry[5].transform.position = trans_split_strawberry_5[moveState_split[5]].position;
        ITweenRotate(split_strawberry[5], 
                     trans_split_strawberry_5[moveState_split[5]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_5[moveState_split[5]], 
                     0f);

        if( soundFruits_split[5] != null)
        {
            soundFruits_split[5].SendMessage("ActionStart");
        }

        moveState_split[5] += 1;
    }

    /// <summary>
    /// First piece of strawberry 3.
    /// </summary>
    void Split_Strawberry_6()
    {
        if(moveState_split[6] >= trans_split_strawberry_6.Length)
        {
            Debug.Log("The Splited Strawberry6 move firstPoint! ");
            moveState_split[6] = 0;
        }

        if(!split_strawberry[6].activeSelf)
            split_strawberry[6].SetActive(true);

        split_strawberry[6].transform.position = trans_split_strawberry_6[moveState_split[6]].position;
        ITweenRotate(split_strawberry[6], 
                     trans_split_strawberry_6[moveState_split[6]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_6[moveState_split[6]], 
                     0f);

        if( soundFruits_split[6] != null)
        {
            soundFruits_split[6].SendMessage("ActionStart");
        }

        moveState_split[6] += 1;
    }

    /// <summary>
    /// Second piece of strawberry 3; Split_StrawberryGroup adds no wait after it.
    /// </summary>
    void Split_Strawberry_7()
    {
        if(moveState_split[7] >= trans_split_strawberry_7.Length)
        {
            Debug.Log("The Splited Strawberry7 move firstPoint! ");
            moveState_split[7] = 0;
        }

        if(!split_strawberry[7].activeSelf)
            split_strawberry[7].SetActive(true);

        split_strawberry[7].transform.position = trans_split_strawberry_7[moveState_split[7]].position;
        ITweenRotate(split_strawberry[7], 
                     trans_split_strawberry_7[moveState_split[7]].rotation.eulerAngles, 
                     tweenTime_split_strawberry_7[moveState_split[7]], 
                     0f);

        if( soundFruits_split[7] != null)
        {
            soundFruits_split[7].SendMessage("ActionStart");
        }

        moveState_split[7] += 1;
    }

    /// <summary>
    /// Rotates to absolute Euler angles with easeOutCubic after v_delay seconds; every call in this
    /// class passes a delay of 0.
    /// </summary>
    public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
    {
        iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z,
            "easeType", iTween.EaseType.easeOutCubic, "time", v_time, "delay", v_delay));
    }
}
