/*
 * Pulses each box between its scale and targetScale in a PingPong iTween loop. PlayAction starts
 * the loop, or OnEnable does when autoPlay is set. StopAction halts the tweens and scales each box
 * back to defaultScale using the same delay and duration.
 */
using UnityEngine;

[System.Serializable]
public class ScaleLoopBox_lv1_Review_4th_C3 : MonoBehaviour
{
    public GameObject[] box;
    public Vector3 defaultScale;
    public Vector3 targetScale;
    public float delayTime;
    public float playTime;
    public bool autoPlay;

    public void Start()
    {
    }

    public void OnEnable()
    {
        if (autoPlay)
            PlayAction();
    }

    public void PlayAction()
    {
        for (int i = 0; i < box.Length; i++)
        {
            // delayTime is waited before each tween starts; playTime is one leg's duration.
            iTween.ScaleTo(box[i], iTween.Hash("scale", targetScale,
                                               "delay", delayTime,
                                               "time", playTime,
                                               "LoopType", "PingPong"));
        }
    }

    public void StopAction()
    {
        for (int i = 0; i < box.Length; i++)
        {
            // Stopping first keeps the running loop from fighting the return tween.
            iTween.Stop(box[i].gameObject);
            iTween.ScaleTo(box[i], iTween.Hash("scale", defaultScale,
                                               "delay", delayTime,
                                               "time", playTime));
        }
    }
}
