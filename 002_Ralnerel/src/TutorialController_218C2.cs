/*
 * Activates Guide_Start when the component starts, so the first guide is visible from the
 * beginning; Update is empty.
 */
using UnityEngine;

public class TutorialController_218C2 : MonoBehaviour {

    public GameObject Guide_Start;
    public GameObject Guide_02;
    public GameObject Guide_03;
    public GameObject Guide_04;

    public GameObject GameStart;

    void Start()
    {
        Guide_Start.SetActive(true);
    }
    
    void Update()
    {
               
    }
}
