/*
 * Reacts to releases on the three instruments tagged UFO. It maps the object's name to index 0 to
 * 2 and starts the object's pop animation unless one is already running. It then plays that
 * instrument's sound and spawns a copy of its effect.
 */
using UnityEngine;

[System.Serializable]
public class Gimmick_lv1_Review_4th_C4 : MonoBehaviour
{
    public GameObject[] effect;
    public GameObject[] sound;
    public int touchNumber;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void HitObject(Transform t)
    {
    }

    public void NULLHitObject()
    {
    }

    public void DragObject(Transform t)
    {
    }

    public void ActionObject(Transform t)
    {
        if (t.gameObject.tag != "UFO")
            return;

        // An unrecognised name keeps the previous touchNumber value.
        switch (t.gameObject.name)
        {
            case "cymbals_01":
                touchNumber = 0;
                break;
            case "gold_guitar_02":
                touchNumber = 1;
                break;
            case "gold_drum_03":
                touchNumber = 2;
                break;
        }

        // GetSelected stays true through ScaleUp and ScaleDown, so a pop already running is not
        // restarted.
        if (!t.gameObject.GetComponent<Object_lv1_Review_4th_C4>().GetSelected())
            t.gameObject.SendMessage("ScaleUp");

        // Index 2's sound is cloned on every hit so hits can overlap; indexes 0 and 1 reuse their
        // single sound object.
        if (touchNumber >= 2)
        {
            GameObject soundObject = Instantiate(sound[touchNumber], sound[touchNumber].transform.position, sound[touchNumber].transform.rotation) as GameObject;
            soundObject.SetActive(true);
        }
        else
        {
            sound[touchNumber].SetActive(true);
        }

        // Effect copies are spawned at the source's transform and not destroyed here.
        GameObject effectObject = Instantiate(effect[touchNumber], effect[touchNumber].transform.position, effect[touchNumber].transform.rotation) as GameObject;
        effectObject.SetActive(true);
    }
}
