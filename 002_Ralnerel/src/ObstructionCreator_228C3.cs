/*
 * Spawns copies of obstacle prefabs that slide to a stop x with iTween and are destroyed on
 * arrival. GameStart waits 2 seconds, then Creator spawns a random pattern 1 second later and
 * every 5 seconds after that. pause and restart cancel and resume that repetition.
 */
using UnityEngine;
using System.Collections;

public class ObstructionCreator_228C3 : MonoBehaviour {

    public GameObject[] Obj_OriginObstructionGroup;
    public Transform Pos_ObstructionStop;
    void Start()
    {
        
    }

    public void GameStart() {
        StartCoroutine(delayAfterStart(2f));
    }

    void tutorialPattern() {
       
        SpawnObstruction(0);
       
    }
    void tutorialPatternLong() {
       
            SpawnObstruction(2);
    }


    IEnumerator delayAfterStart(float delay) {
        yield return new WaitForSeconds(delay);
        InvokeRepeating("Creator", 1f, 5);
    }


    void Creator() { 
            
            // The int overload excludes the upper bound, so this picks 0, 1 or 2, and the array
            // needs at least three entries.
            int randomPattern = Random.Range(0, 3);
      SpawnObstruction(randomPattern);
      
    }

    IEnumerator repeater(int maxRepeat,float rate) {
        for (int i = 0; i < maxRepeat; i++) { 
            yield return new WaitForSeconds(rate);

        }
        
    }

    /// <summary>
    /// Each copy takes its prefab's position and name, is activated, and has this object plus the
    /// instance registered to DestroyClone as the tween's oncomplete target and parameter.
    /// </summary>
    public GameObject SpawnObstruction(int type) {
        GameObject obs_Instance = Instantiate(Obj_OriginObstructionGroup[type]) as GameObject;
        obs_Instance.transform.position = Obj_OriginObstructionGroup[type].transform.position;
        obs_Instance.name = Obj_OriginObstructionGroup[type].name;
        obs_Instance.SetActive(true);
        iTween.MoveTo(obs_Instance, iTween.Hash("x", Pos_ObstructionStop.position.x, "Speed", 2.1f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncompletetarget", gameObject,"oncompleteparams",obs_Instance,"oncomplete","DestroyClone"));
        return obs_Instance;
    }

    void patternBooost() {
    }

    void pause() {
        CancelInvoke("Creator");
    }
    void restart() {
        InvokeRepeating("Creator", 1f, 5);
    }
    void DestroyClone(GameObject clone) {
        iTween.Stop(clone);
        Destroy(clone);
    }

}
