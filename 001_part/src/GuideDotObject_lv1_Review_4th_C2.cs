/*
 * Sends AddCompleteCount to gameController once every guide dot has been hidden.
 */
using UnityEngine;

[System.Serializable]
public class GuideDotObject_lv1_Review_4th_C2 : MonoBehaviour
{
    public GameObject gameController;
    public Transform[] guideDot;

    public void Start()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// An empty guideDot array counts as complete, and each call made while all dots are hidden
    /// sends the message again.
    /// </summary>
    public void IsComplete()
    {
        bool complete = true;
        for (int i = 0; i < guideDot.Length; i++)
        {
            if (guideDot[i].gameObject.activeSelf)
                complete = false;
        }

        if (complete)
            Complete();
    }

    public void Complete()
    {
        gameController.SendMessage("AddCompleteCount");
    }
}
