/*
 * Each frame while b_gameWait is set, decrements the manager's shared waitTime; when it passes
 * zero, shows s_donotTouch and restarts from waitTouchMax.
 */
using UnityEngine;

public class QuizManager_e_lv2_Review_c3 : MonoBehaviour {

    public GameManager_e_lv2_Review_c3 gameManager;

	void Start () {
	
	}
	
	void Update () {

        if(gameManager.b_gameWait)
        {
            TimeCheck();
        }
	}

    void TimeCheck()
    {
        gameManager.waitTime -= Time.deltaTime;
        
        if(gameManager.waitTime < 0f)
        {
            gameManager.waitTime = gameManager.waitTouchMax;
            gameManager.s_donotTouch.SetActive(true);
        }
    }
}
