/*
 * Starts the harvest round: it announces the start, shuffles the flower plots and sends each plot
 * the Grow message 3.5 seconds apart. After that it only relays the plots' success, failure and
 * finish messages to their action objects, and FinishGame clears every plot before the end action
 * runs.
 */
using UnityEngine;
using System.Collections;

public class FlowerHarvestGameCon_S108_C1 : MonoBehaviour
{
    /// <summary>
    /// Static, so the plots read the target count and update playCnt through the class name.
    /// </summary>
    public static int playNum = 8;
    public static int playCnt;     // 진행횟수. 8회

    public GameObject[] flowerCons;

    // Start & End Action
    public GameObject startActionItem;
    public GameObject successActionItem; // 카네이션을 선택한 경우
    public GameObject failActionItem01; // 자라는 중에 선택한 경우
    public GameObject failActionItem02; // 호접란을 선택한 경우
    public GameObject endActionItem;

    void Start()
    {
        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

        // 랜덤하게
        for (int i = 0; i < flowerCons.Length; i++)
        {
            // Each pass swaps two random positions, which may be the same one, changing the order
            // in which the plots start growing.
            int index = Random.Range(0, flowerCons.Length);
            int randomIndex = Random.Range(0, flowerCons.Length);

            GameObject tempObj = flowerCons[index];
            flowerCons[index] = flowerCons[randomIndex];
            flowerCons[randomIndex] = tempObj;
        }

        StartCoroutine("SproutsGrowCoroutine");
    }

    void Update()
    {
    }

    IEnumerator SproutsGrowCoroutine()
    {
        for (int i = 0; i < flowerCons.Length; i++)
        {
            flowerCons[i].SendMessage("Grow", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(3.5f);
        }
    }

    void SuccessAction()
    {
        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void FailAction01()
    {
        failActionItem01.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void FailAction02()
    {
        failActionItem02.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void FinishGame()
    {
        for (int i = 0; i < flowerCons.Length; i++)
        {
            // ObjsDisappear makes each plot hide its sprout and destroy its clones.
            flowerCons[i].SendMessage("ObjsDisappear", SendMessageOptions.DontRequireReceiver);
        }

        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }
}
