/*
 * Animates one dropped model, FeatherObj. DropAction picks at random either an endless spin about
 * y or a z-axis sway that bounces between AddAngleAction and SubAngleAction through iTween
 * callbacks, and it also plays a delayed drop sound. The public methods match messages that the
 * tree controller and the count object send: touch effect on or off, selection, clearing, and
 * rotating back or away during the count flight. NextObj ends the model by stopping tweens,
 * restoring DefaultAngles and destroying FeatherObj.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP233_C1_Feather : MonoBehaviour
{
    public GameObject			FeatherObj;
    public GameObject			CS_Dialog;
    public GameObject			Eff_Show;
    public GameObject           Eff_Touch;

    public GameObject           SE_Drop;
    public GameObject           SE_Show;

    public Vector3              DefaultAngles = Vector3.zero;
    public Vector3				BaseSpinAngles = Vector3.zero;
	public Vector3				BaseRepeatAngles = Vector3.zero;

    public float				AddAngle = 30f;
    public float                MoveTime = 3f;
    public float                SoundDelayTime = 1f;
    
    void Start()
    {
		// The starting rotation is captured here, and ShowObjMove and NextObj return the model to
		// it.
		DefaultAngles = FeatherObj.transform.eulerAngles;
    }

    void Update()
    {
    }

    // ShowObject & HideObject
    public void ShowObjMove()
    {
        iTween.RotateTo(FeatherObj, iTween.Hash("rotation", DefaultAngles, "time", MoveTime));
    }

    public void HideObjMove()
    {
        // iTween RotateBy counts in full turns, so this gives one full turn about x over MoveTime.
        iTween.RotateBy(FeatherObj, iTween.Hash("x", 1f, "time", MoveTime));
    }

    // DropAction
    public void DropAction()
    {
        // Random.Range(0, 2) returns 0 or 1, giving each motion an even chance.
        int RandomNum = Random.Range(0, 2);

        switch (RandomNum)
        {
            case 0:
                SpinLoopAction();
                break;

            case 1:
                RepeatLoopAction();
                break;
        }

        if (SE_Drop != null)
        {
            StartCoroutine("DropSound");
        }
    }

    IEnumerator DropSound()
    {
        yield return new WaitForSeconds(SoundDelayTime);

        SE_Drop.audio.Play();
    }

    void SpinLoopAction()
    {
        FeatherObj.transform.eulerAngles = BaseSpinAngles;
        iTween.RotateBy(FeatherObj, iTween.Hash("y", 1f, "time", MoveTime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    void RepeatLoopAction()
    {
        FeatherObj.transform.eulerAngles = BaseRepeatAngles;
        AddAngleAction();
    }

    void AddAngleAction()
    {
        // With AddAngle 30 the model swings +30 then -30 about z, back to BaseRepeatAngles, and
        // repeats until iTween.Stop breaks the callback chain.
        iTween.RotateAdd(FeatherObj, iTween.Hash("z", AddAngle, "time", MoveTime, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "SubAngleAction", "oncompletetarget", gameObject));
    }

    void SubAngleAction()
    {
        iTween.RotateAdd(FeatherObj, iTween.Hash("z", -AddAngle, "time", MoveTime, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "AddAngleAction", "oncompletetarget", gameObject));
    }

    // Feather Select  Animation
    public void ShowEffTouch()
    {
        if (Eff_Touch != null && Eff_Touch.activeSelf == false)
        {
            Eff_Touch.SetActive(true);
        }
    }

    public void HideEffTouch()
    {
        if (Eff_Touch != null && Eff_Touch.activeSelf == true)
        {
            Eff_Touch.SetActive(false);
        }
    }

    // CheckSelect

    public void CheckSelectNut()
    {
        // Stopping tweens first ends the sway callbacks and the spin loop before the model is
        // cleared.
        iTween.Stop(FeatherObj);

        if (CS_Dialog != null)
        {
            CS_Dialog.SetActive(true);
        }

        ClearObj();
    }

    public void ClearObj()
    {
        if (FeatherObj.activeSelf)
        {
            // The effect is cloned only while its template is inactive, and it appears at the
            // template's own position.
            if (Eff_Show != null && Eff_Show.activeSelf == false)
            {
                GameObject EffShowPrefab = Instantiate(Eff_Show, Eff_Show.transform.position, Eff_Show.transform.rotation) as GameObject;
                EffShowPrefab.SetActive(true);
            }

            NextObj();
        }
    }

    public void NextObj()
    {
        if (FeatherObj.activeSelf)
        {
            HideEffTouch();

            iTween.Stop(FeatherObj);

            FeatherObj.transform.eulerAngles = DefaultAngles;
            FeatherObj.SetActive(false);
            Destroy(FeatherObj);
        }
    }
}
