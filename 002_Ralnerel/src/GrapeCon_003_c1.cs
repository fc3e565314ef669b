/*
 * Moves one grape through a fixed list of poses, one step per Moving_Grape call, and spawns a
 * split-grape copy where Falling_Grape is called. Each step snaps the grape's position and tweens
 * its rotation with iTween.
 */
using UnityEngine;

public class GrapeCon_003_c1 : MonoBehaviour {

    public GameObject grape;
    public GameObject soundFruits;

    public Transform[] trans_grape;
    public float[] tweenTime_grape;

    int moveState;


    bool isSplited;
    Vector3 hitPoint;

    public GameObject soundFruits_split;
    public GameObject split_grape;

    void Start()
    {
        moveState = 0;
        isSplited = false;
    }

    // Update is called once per frame
    void Update(){}

    #region moving method by order

    /// <summary>
    /// moveState is the next pose index; calls after the last pose only log. tweenTime_grape needs
    /// at least as many entries as trans_grape.
    /// </summary>
    void Moving_Grape()
    {
        if(moveState >= trans_grape.Length)
        {
            Debug.Log("!The grape move over transform's length");
            return;
        }

        if(!grape.activeSelf)
            grape.SetActive(true);

        //값 초기화
        grape.transform.position = trans_grape[moveState].position;

        //위치 이동
        ITweenRotate(grape, trans_grape[moveState].rotation.eulerAngles, tweenTime_grape[moveState], 0f);

        //과일 사운드
        if(soundFruits != null)
        {
            soundFruits.SendMessage("ActionStart");
        }

        moveState++;
    }

    void Falling_Grape(Vector3 position)
    {
        Debug.Log("click");
        ShowSplitFx(position);
    }

    #endregion

    #region iTween Method 
    public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
    {
        iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z,
            "easeType", iTween.EaseType.easeOutCubic, "time", v_time, "delay", v_delay));
    }
    #endregion

    /// <summary>
    /// Clones the split_grape template under the same parent and places it at pos's x and y but
    /// keeps the template's z, so it stays on the template's depth plane.
    /// </summary>
    void ShowSplitFx(Vector3 pos)
    {
        GameObject split_grape_clone = Instantiate(split_grape) as GameObject;
        split_grape_clone.transform.parent =split_grape.transform.parent;
        split_grape_clone.SetActive(true);
        split_grape_clone.transform.position = new Vector3(pos.x, pos.y, split_grape.transform.position.z);

        if(soundFruits_split != null)
        {
            soundFruits_split.SendMessage("ActionStart");
        }
    }
}
