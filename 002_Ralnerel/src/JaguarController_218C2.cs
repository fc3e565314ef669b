/*
 * Handles the character's hits on fruit and the background scroll speed around failures and
 * boosts. During the game, a fruit hit is hidden and shattered. If its name marks it as a target,
 * failchecker is set, spawning pauses, the background stops and a fail animation plays; Update
 * then ramps the speed back up before spawning restarts.
 */
using UnityEngine;
using System.Collections;

public class JaguarController_218C2 : MonoBehaviour {
    
    public WaterMelonCreator_218C2 watermelonCreator;
    public PatternChecker_218C2 patternChecker;
    public LoopBackgrounds background;

    public AudioSource Snd_fail;
    public GameObject Eff_watermelonBreak;
    public AudioSource Snd_Break;
    public AudioClip Snd_Break_2;

    public AnimationController_218C2 animationController;

    private float Origin_backgroundSpeed;
    private float stime;

    private bool key;
    private bool boostKey;

    public bool isClear;

	void Start () {
        Origin_backgroundSpeed = background.speed;	
	}

    void OnTriggerEnter(Collider coll)
    {        
        // Fruit names need at least two underscore parts. Once failchecker is set, later fruit in
        // the same pattern are ignored until PatternChecker_218C2 clears it.
        if(coll.name.Split('_')[0].Equals("Fruit") && !patternChecker.failchecker && !animationController.isTutorial)
        {
            coll.renderer.enabled = false;

            GameObject breakEff = Instantiate(Eff_watermelonBreak) as GameObject;
            breakEff.transform.position = coll.transform.position;
            breakEff.SetActive(true);

            Snd_Break.Play();

            if (coll.name.Split('_')[1].Equals("target"))
            {
                patternChecker.failchecker = true;
                Debug.Log("Fail");

                Snd_fail.Play();

                watermelonCreator.SendMessage("pause");

                background.speed = 0;

                gameObject.GetComponent<Animator>().SetFloat("CustomActionType", 5);
                gameObject.GetComponent<Animator>().SetBool("CustomAction", true);

                StartCoroutine("waitAfterPlay");
            }
        }            
    }

    void BoostAction()
    {
        StartCoroutine("boostPlay");
    }

    /// <summary>
    /// Speed holds at 9 for 3 s, then Update lowers it by 1.25 per second for 2 s to about 6.5, and
    /// it is finally set to 5; spawning restarts unless the game is cleared.
    /// </summary>
    IEnumerator boostPlay()
    {
        background.speed = 9;

        yield return new WaitForSeconds(3.0f);
        boostKey = true;

        yield return new WaitForSeconds(2.0f);
        boostKey = false;

        background.speed = 5;
        stime = 0f;

        if(!isClear)
        {
            watermelonCreator.SendMessage("restart");
        }
    }

    /// <summary>
    /// After 1 s, Update raises speed by 2.5 per second from 0, so it is about 5 when spawning
    /// restarts 2 s later and stays there once key is cleared.
    /// </summary>
    IEnumerator waitAfterPlay()
    {
        yield return new WaitForSeconds(1.0f);
        key = true;

        gameObject.GetComponent<Animator>().SetBool("CustomAction", false);

        yield return new WaitForSeconds(2.0f);
        watermelonCreator.SendMessage("restart");
        stime = 0f;
        key = false;
    }

    void Update () {

        if(key)
        {
            stime += Time.deltaTime * 2.5f;
            background.speed = stime;
        }

        if(boostKey)
        {
            background.speed -= Time.deltaTime * 1.25f;
        }
	}
}
