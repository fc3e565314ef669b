/*
 * Moves the hero and its leaf between three lanes, indexed 0 to 2 and starting at 1, when the left
 * or right touch pad is clicked. Input is read only while both onTouch and onGuideTouch are true.
 * Each move disables touch and hides the pad buttons, and the tween's completion re-enables them,
 * so one move finishes before the next starts. The game manager uses Set_Touch_Disable and
 * Aboid_Log to force the hero out of a log's lane.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityScript.Lang;

using Boo.Lang;

[Serializable]
public class ep202C3_Touch_Mgr : MonoBehaviour
{
    public  GameObject hero;
    public  GameObject heroLeaf;
    public  GameObject[] heroPosition;
    public  Camera targetCamera;
    public  GameObject[] touch_Button;
    public  GameObject move_SE;
    RaycastHit hit;
    GameObject hitGameObject;
    Ray ray;

    /// <summary>
    /// Lane index into heroPosition; the left and right handlers keep it within 0 to 2.
    /// </summary>
    private int nowPosition = 1;
    private bool onTouch;
    private bool onGuideTouch;
    public virtual void Start()
    {

    }

    public virtual void Update()
    {
		// Both flags start false, so nothing responds until Set_Touch_Enable and
		// Set_Guide_EnableTouch have each run.
		if((onTouch)&&(onGuideTouch))
        Touch_Listener();
    }

    public virtual void Touch_Listener()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit, 100.0f))
            {
                // Clicks while Time.timeScale is 0 are ignored.
                if (Time.timeScale == 0)
                {
                    return;
                }

                hitGameObject = hit.transform.gameObject;

                // Pads are recognised by GameObject name; hits on anything else do nothing.
                switch (hitGameObject.name)
                {
                    case "left_TouchPad":
                        Input_Left_Touch();
                        break;
                    case "right_TouchPad":
                        Input_Right_Touch();
                        break;
                }
            }
        }
    }

    public virtual void Input_Left_Touch()
    {
        if (nowPosition > 0)
        {
            move_SE.SetActive(true);
            // Disabling before the tween keeps a second click from starting another move
            // mid-tween.
            Set_Touch_Disable();
            --nowPosition;
            var tmpPosition = heroPosition[nowPosition].gameObject.transform.position;

            iTween.MoveTo(heroLeaf.gameObject, iTween.Hash("position",
            tmpPosition, "time", 0.15f, "easeType", iTween.EaseType.linear));
            // The hero goes to the same lane position as the leaf, but at a fixed height of 0.137.
            tmpPosition.y = 0.137f;
            // oncomplete calls Set_Touch_Enable on this object after 0.15 s, restoring input.
            iTween.MoveTo(hero.gameObject, iTween.Hash("position",
            tmpPosition, "time", 0.15f, "easeType", iTween.EaseType.linear,
            "oncomplete", "Set_Touch_Enable", "oncompletetarget", gameObject));
        }
    }

    public virtual void Input_Right_Touch()
    {
        if (nowPosition < 2)
        {
            move_SE.SetActive(true);
            Set_Touch_Disable();
            ++nowPosition;
            var tmpPosition = heroPosition[nowPosition].gameObject.transform.position;

            iTween.MoveTo(heroLeaf.gameObject, iTween.Hash("position",
            tmpPosition, "time", 0.15f, "easeType", iTween.EaseType.linear));            
            tmpPosition.y = 0.137f;
            iTween.MoveTo(hero.gameObject, iTween.Hash("position",
            tmpPosition, "time", 0.15f, "easeType", iTween.EaseType.linear,
            "oncomplete", "Set_Touch_Enable", "oncompletetarget", gameObject));

        }
    }

    public virtual void Set_Touch_Enable()
    {
        onTouch = true;
        touch_Button[0].SetActive(true);
        touch_Button[1].SetActive(true);
    }


    public virtual void Set_Touch_Disable()
    {
        onTouch = false;

        touch_Button[0].SetActive(false);
        touch_Button[1].SetActive(false);
    }
    public virtual void Set_Guide_DisableTouch()
    {
        onGuideTouch = false;
    }

    public virtual void Set_Guide_EnableTouch()
    {
        onGuideTouch = true;
    }


    public virtual void Aboid_Log()
    {

        // Lane 1 or 2 steps left, lane 0 steps right, so the hero always leaves its lane.
        if (nowPosition > 0)
            Input_Left_Touch();
        else
            Input_Right_Touch();
        
        // Also re-enables touch 0.5 s later, separately from the tween's callback.
        Invoke("Set_Touch_Enable",0.5f);
    }

    public virtual void Main()
	{

	}

}
