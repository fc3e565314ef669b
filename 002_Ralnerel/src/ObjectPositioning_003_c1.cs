/*
 * Steps four fruits (strawberry, grape, watermelon, lemon) through their own lists of poses, and
 * can tween two fruit groups to target rotations. Each Moving_ method snaps its fruit to the
 * current pose, starts an iTween rotation to that pose's rotation and plays its sound. Each Split_
 * method ends further moves for its fruit. Index 0 to 3 in moveState, isSplited and soundFruits is
 * the fruit in that order.
 */
using UnityEngine;

public class ObjectPositioning_003_c1 : MonoBehaviour {

    public GameObject strawberry, grape, watermelon, lemon;

    public Transform[] trans_strawberry;
    public float[] tweenTime_strawberry;
    public Transform[] trans_grape;
    public float[] tweenTime_grape;
    public Transform[] trans_watermelon;
    public float[] tweenTime_watermelon;
    public Transform[] trans_lemon;
    public float[] tweenTime_lemon;

    public Transform transRot_left, transRot_right;
    public GameObject fruits_left, fruits_right;

    public GameObject[] soundFruits = new GameObject[4];

    /// <summary>
    /// Per-fruit index of the next pose; a value equal to the pose array's length means no more
    /// moves.
    /// </summary>
    int[] moveState = new int[4];

    bool[] isSplited = new bool[4];

    public float[] splitSpeed = new float[5];

    //분열 방향
    public Transform[] transSplit_strawberry = new Transform[2];
    public GameObject[] split_strawberry_1;
    public GameObject[] split_strawberry_2;
    public GameObject[] split_strawberry_3;
    public GameObject[] split_strawberry_4;

    public Transform[] transSplit_watermelon = new Transform[2];
    public GameObject[] split_watermelon;

    public Transform[] transSplit_lemon = new Transform[2];
    public GameObject[] split_lemon_1;
    public GameObject[] split_lemon_2;
    public GameObject[] split_lemon_3;
    public GameObject[] split_lemon_4;

    void Start()
    {
        for(int i=0; i<moveState.Length; ++i)
        {
            moveState[i] = 0;
            isSplited[i] = false;
        }
    }

    // Update is called once per frame
    void Update(){}

    #region moving method by order
    /// <summary>
    /// Activates the fruit if hidden, puts it at pose moveState[0], tweens its rotation over the
    /// matching tweenTime entry and advances the index. With 3 poses, the fourth and later calls
    /// only log, and tweenTime_strawberry needs at least as many entries as trans_strawberry.
    /// </summary>
    void Moving_Strawberry()
    {
        if(moveState[0] >= trans_strawberry.Length)
        {
            Debug.Log("!The Strawberry move over transform's length");
            return;
        }

        if(!strawberry.activeSelf)
            strawberry.SetActive(true);

        //값 초기화
        strawberry.transform.position = trans_strawberry[moveState[0]].position;

        //위치 이동
        ITweenRotate(strawberry, trans_strawberry[moveState[0]].rotation.eulerAngles, tweenTime_strawberry[moveState[0]], 0f);

        if( soundFruits[0] != null)
        {
            soundFruits[0].SendMessage("ActionStart");
        }

        moveState[0] += 1;
    }

    /// <summary>
    /// Same steps as Moving_Strawberry with index 1.
    /// </summary>
    void Moving_Grape()
    {
        if(moveState[1] >= trans_grape.Length)
        {
            Debug.Log("!!The Grape move over transform's length");
            return;
        }

        if(!grape.activeSelf)
            grape.SetActive(true);

        //값 초기화
        grape.transform.position = trans_grape[moveState[1]].position;

        //위치 이동
        ITweenRotate(grape, trans_grape[moveState[1]].rotation.eulerAngles, tweenTime_grape[moveState[1]], 0f);

        if( soundFruits[1] != null)
        {
            soundFruits[1].SendMessage("ActionStart");
        }

        moveState[1] += 1;
    }

    /// <summary>
    /// Same steps with index 2.
    /// </summary>
    void Moving_Watermelon()
    {
        if(moveState[2] >= trans_watermelon.Length)
        {
            Debug.Log("!!!The Watermelon move over transform's length");
            return;
        }

        if(!watermelon.activeSelf)
            watermelon.SetActive(true);

        //값 초기화
        watermelon.transform.position = trans_watermelon[moveState[2]].position;

        //위치 이동
        ITweenRotate(watermelon, trans_watermelon[moveState[2]].rotation.eulerAngles, tweenTime_watermelon[moveState[2]], 0f);

        if( soundFruits[2] != null)
        {
            soundFruits[2].SendMessage("ActionStart");
        }

        moveState[2] += 1;
    }

    /// <summary>
    /// Same steps with index 3.
    /// </summary>
    void Moving_Lemon()
    {
        if(moveState[3] >= trans_lemon.Length)
        {
            Debug.Log("!!!!The Lemon move over transform's length");
            return;
        }

        if(!lemon.activeSelf)
            lemon.SetActive(true);

        //값 초기화
        lemon.transform.position = trans_lemon[moveState[3]].position;

        //위치 이동
        ITweenRotate(lemon, trans_lemon[moveState[3]].rotation.eulerAngles, tweenTime_lemon[moveState[3]], 0f);

        if( soundFruits[3] != null)
        {
            soundFruits[3].SendMessage("ActionStart");
        }

        moveState[3] += 1;
    }
    #endregion

    #region Split fruits
    /// <summary>
    /// Jumping moveState to the array length makes every later Moving_Strawberry call stop at its
    /// length check. isSplited makes repeated calls only log.
    /// </summary>
    void Split_Strawberry()
    {
        if(isSplited[0])
        {
            Debug.Log("The Strawberry was splitted");
            return;
        }

        moveState[0] = trans_strawberry.Length;

        isSplited[0] = true;
    }

    void Split_Grape()
    {
        if(isSplited[1])
        {
            Debug.Log("The Grape was splitted");
            return;
        }

        moveState[1] = trans_grape.Length;

        isSplited[1] = true;
    }

    void Split_Watermelon()
    {
        if(isSplited[2])
        {
            Debug.Log("The Watermelon was splitted");
            return;
        }

        moveState[2] = trans_watermelon.Length;

        isSplited[2] = true;
    }

    void Split_Lemon()
    {
        if(isSplited[3])
        {
            Debug.Log("The Lemon was splitted");
            return;
        }

        moveState[3] = trans_lemon.Length;

        isSplited[3] = true;
    }

    /// <summary>
    /// Both groups turn over 2 seconds toward their target transforms' rotations, and the right
    /// group starts 1 second after the left.
    /// </summary>
    public void RotationFruits()
    {
        Debug.Log("RotationFruits");
        ITweenRotate(fruits_left, transRot_left.rotation.eulerAngles, 2f, 0f);
        ITweenRotate(fruits_right, transRot_right.rotation.eulerAngles, 2f, 1f);
    }

    #endregion

    #region iTween Method 
    /// <summary>
    /// Rotates to absolute Euler angles with easeOutCubic, starting after v_delay seconds.
    /// </summary>
    public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
    {
        iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z,
            "easeType", iTween.EaseType.easeOutCubic, "time", v_time, "delay", v_delay));
    }
    #endregion
}
