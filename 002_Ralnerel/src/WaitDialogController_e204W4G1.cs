/*
 * Shows an idle prompt every waitTime seconds while its timer runs. The game controller calls
 * timerStart and timerStop by SendMessage, and the WaitStart methods choose the prompt set.
 */
using UnityEngine;

public class WaitDialogController_e204W4G1 : MonoBehaviour
{

    bool isStop; float stime;
    public float waitTime;
    public GameObject[] Tutorial_Dialog_Wait;
    public GameObject[] Game_Dialog_ColorWait;
    public GameObject Game_Dialog_MixWait;
    /// <summary>
    /// Picks the prompt set: 0 is tutorial colour, 1 is tutorial mix, 2 is game colour and 3 is
    /// game mix. It stays 0 until a WaitStart method changes it.
    /// </summary>
    int index;
    // Use this for initialization
    void Start()
    {

    }

    void timerStart()
    {
        stime = 0f;
        isStop = false;
    }

    void timerStop()
    {
        isStop = true;
        stime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        {//waitPoint Setting;
            if (!isStop)
            {
                int randomIndex = 0;
                stime += Time.deltaTime;
                if (stime >= waitTime)
                {
                    switch (index)
                    {
                        case 0:
                            Tutorial_Dialog_Wait[0].SetActive(true);
                            break;
                        case 1:
                            Tutorial_Dialog_Wait[1].SetActive(true);
                            break;
                        case 2:
                            // With integer bounds this returns 0 or 1.
                            randomIndex = Random.Range(0, 2);
                            Game_Dialog_ColorWait[randomIndex].SetActive(true);
                            break;
                        case 3:
                            Game_Dialog_MixWait.SetActive(true);
                            break;
                    }

                    // The count restarts after each prompt, so with waitTime 10 a prompt shows at
                    // 10 s, 20 s and so on while the player stays idle.
                    stime = 0.0f;
                }

            }
        }
    }


    void Tutorial_ColorWaitStart()
    {
        index = 0;
        // Stopping and then starting leaves the timer running from zero with the new prompt set.
        timerStop();
        timerStart();
    }
    void Tutorial_MixWaitStart()
    {
        index = 1;
        timerStop();
        timerStart();
    }
    void Game_ColorWatiStart()
    {
        index = 2;
        timerStop();
        timerStart();
    }
    void Game_MixWaitStart()
    {
        index = 3;
        timerStop();
        timerStart();
    }
    void Game_PupleWaitStart()
    {

    }
    void Game_GreenWaitStart()
    {

    }
    void Game_OrangeWaitStart()
    {

    }
}
