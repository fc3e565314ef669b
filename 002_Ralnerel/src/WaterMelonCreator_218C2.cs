/*
 * Spawns fruit groups and sends them toward Pos_MelonStop with iTween, destroying each clone when
 * it arrives. After GameStart, Creator picks a random type every 5 s; each type shows a short or
 * long hint object and clones the matching group. Other components stop and resume the schedule
 * through pause and restart messages, and patternBooost replaces it with a single boost group.
 */
using UnityEngine;
using System.Collections;

public class WaterMelonCreator_218C2 : MonoBehaviour {

    public GameObject[] Obj_OriginMelonGroup;
    public GameObject Obj_BoostPatternGroup;

    public Transform Pos_MelonSpawn;
    public Transform Pos_MelonStop;

    private int[] PatternArray;
    private int testCount;

    public GameObject Short_Pattern;
    public GameObject Long_Pattern;

    void Start()
    {
        PatternArray = new int[2];
    }

    void GameStart()
    {
        StartCoroutine(delayAfterStart(2.0f));
    }

    void tutorialPattern()
    {
        SpawnWaterMelon(0);
    }

    void tutorialPatternLong()
    {
        SpawnWaterMelon(2);
    }

    /// <summary>
    /// The first spawn comes 3 s after GameStart: the 2 s delay plus InvokeRepeating's 1 s start.
    /// </summary>
    IEnumerator delayAfterStart(float delay)
    {
        yield return new WaitForSeconds(delay);
        InvokeRepeating("Creator", 1.0f, 5.0f);
    }

    void Creator()
    {
        // The int overload excludes 3, so the type is 0, 1 or 2, and Obj_OriginMelonGroup needs at
        // least three entries.
        int randomPatternCategory = Random.Range(0, 3);
        SpawnWaterMelon(randomPatternCategory);
    }

    IEnumerator repeater(int maxRepeat, float rate)
    {
        for(int i=0;i<maxRepeat;i++)
        {
            Short_Pattern.SetActive(true);
            yield return new WaitForSeconds(rate);
        }
    }

    void SpawnWaterMelon(int type)
    {
        
        if (type == 2)
        {
            Debug.Log("hahahahah");
            Long_Pattern.SetActive(true);                
        }
        else if(type == 1)
        {
            StartCoroutine(repeater(2, 0.5f));
        }
        else if(type == 0)
        {
            Short_Pattern.SetActive(true);
        }

        GameObject melonClone = Instantiate(Obj_OriginMelonGroup[type]) as GameObject;

        // Gives the clone the source's name, without the (Clone) suffix that Instantiate adds.
        melonClone.name = Obj_OriginMelonGroup[type].name;
        melonClone.SetActive(true);
        // oncomplete calls DestroyClone on this object with the clone as its argument, so each
        // clone is removed when it reaches the stop point.
        iTween.MoveTo(melonClone, iTween.Hash("position", Pos_MelonStop.position, "Speed", 8.0f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncompletetarget", gameObject, "oncompleteparams", melonClone, "oncomplete", "DestroyClone"));
    }

    void patternBooost()
    {
        CancelInvoke("Creator");
        GameObject boostPatternClone = Instantiate(Obj_BoostPatternGroup) as GameObject;

        boostPatternClone.name = Obj_BoostPatternGroup.name;
        boostPatternClone.SetActive(true);
        iTween.MoveTo(boostPatternClone, iTween.Hash("position", Pos_MelonStop.position, "Speed", 9.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncompletetarget", gameObject, "oncompleteparams", boostPatternClone, "oncomplete", "DestroyClone"));
    }

    void pause()
    {
        CancelInvoke("Creator");
    }

    /// <summary>
    /// Does not cancel an existing schedule, so it pairs with pause or patternBooost, which cancel
    /// Creator first.
    /// </summary>
    void restart()
    {
        InvokeRepeating("Creator", 1.0f, 5.0f);
    }

    void DestroyClone(GameObject clone)
    {
        iTween.Stop(clone);
        Destroy(clone);
    }
}
