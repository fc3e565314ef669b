/*
 * Tracks which jump pattern the character is in and scores each pattern as the character leaves
 * it. Entering a marker whose second underscore part is 0, 1 or 2 sets currentPattern, which the
 * animation controller reads, and clears failchecker, which the jaguar sets on a bad hit. On exit,
 * a clean pattern lights the next booster. The fifth success starts a boost, and the second boost
 * ends the game with a clear.
 */
using UnityEngine;
using System.Collections;

public class PatternChecker_218C2 : MonoBehaviour {

    public WaterMelonCreator_218C2 waterMelonCreator;
    public JaguarController_218C2 jaguarController;

    public int currentPattern;
    public bool failchecker;

    public GameObject[] Obj_Booster;
    public GameObject Dialog_Good;
    public GameObject Dialog_clear;
    public GameObject Eff_clear;

    public AudioSource Snd_clear;
    public AudioSource Snd_Boost;

    public GameTimerController_218C2 clearController;
    private int boostCount = 0;
    private int clearCount = 0;
    public GameObject BoosEff;

    void Start()
    {
        
    }

    void Update()
    {

    }

    /// <summary>
    /// Every collider that enters needs an underscore in its name, or indexing part 1 throws; any
    /// other part-1 value leaves the state unchanged.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.name.Split('_')[1].Equals("1"))
        {
            failchecker = false;
            currentPattern = 1;
        }
        else if (coll.name.Split('_')[1].Equals("2"))
        {
            failchecker = false;
            currentPattern = 2;
        }
        else if(coll.name.Split('_')[1].Equals("0"))
        {
            failchecker = false;
            currentPattern = 0;
        }
    }

    void OnTriggerExit(Collider coll)
    {        
        // Fruit and Boost colliders are skipped; the reset at the end runs for every scored
        // marker, pass or fail.
        if (!coll.name.Split('_')[0].Equals("Fruit"))
        {
            if(coll.name.Split('_')[1].Equals("Boost"))
            {
                return;
            }

            if (failchecker)
            {
                Debug.Log(".....");
            }
            else
            {
                Dialog_Good.SetActive(true);

                Debug.Log("good");
                // Trace: successes light Obj_Booster[0] to [3] while boostCount climbs to 4, and
                // the fifth lights [4] and triggers the boost, so at least five entries are
                // needed.
                Obj_Booster[boostCount].SetActive(true);

                if (boostCount == 4)
                {
                    clearCount++;

                    Debug.Log("Boooooost~!!!");
                    BoosEff.SetActive(true);

                    StartCoroutine("boostAction");

                    waterMelonCreator.SendMessage("patternBooost");  
                    jaguarController.SendMessage("BoostAction");
                    
                    clearController.boostAfter();

                    boostCount = 0;

                    // clearCount only grows, so this fires on the second boost: spawning stops and
                    // the jaguar skips its post-boost restart.
                    if (clearCount == 2)
                    {
                        waterMelonCreator.SendMessage("pause");

                        jaguarController.isClear = true;
                        StartCoroutine("clearAction");
                    }
                }
                else
                {
                    boostCount++;
                }
            }
            failchecker = false;
            currentPattern = 0;
        }
    }

    void offBoost()
    {
        boostCount = 0;

        for (int i = 0; i < 5; i++)
        {
            Obj_Booster[i].SetActive(false);
        }
    }

    IEnumerator clearAction()
    {
        yield return new WaitForSeconds(4.0f);
        Dialog_clear.SetActive(true);
        Eff_clear.SetActive(true);
        Snd_clear.Play();
    }

    /// <summary>
    /// Boosters stay visible for 1 s after the fifth lights, and the sound and effect end 4.5 s
    /// after the boost starts.
    /// </summary>
    IEnumerator boostAction()
    {
        Snd_Boost.Play();

        yield return new WaitForSeconds(1.0f);
            
        for(int i=0;i<5;i++)
        {
            Obj_Booster[i].SetActive(false);

        }
        
        yield return new WaitForSeconds(3.5f);
        Snd_Boost.Stop();
        BoosEff.SetActive(false);

    }
}
