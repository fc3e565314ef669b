/*
 * Animates a busy indicator by highlighting one element of objects at a time, enlarging it by
 * scale and rotating it -20 degrees about the Z axis while resetting the rest, then moving on
 * after intervalSpeed seconds.
 */
using UnityEngine;
using System.Collections;


public class ProgressIndicator : MonoBehaviour
{

    public GameObject[] objects;

    /// <summary>
    /// Interval speed [0f - 1f] default = 0.6F
    /// </summary>
    public float intervalSpeed = 0.6F; 

    /// <summary>
    /// Progress指示器元素的放大标准
    /// </summary>
    public float scale = 1.2F;

    /// <summary>
    /// Unity stops coroutines when the object is disabled, so each enable starts a fresh cycle from
    /// the first element.
    /// </summary>
    void OnEnable()
    {

        StartCoroutine(StartProgressAnimation());

    }

    IEnumerator StartProgressAnimation()
    {
        int idx = 0;

        while (true)
        {
            for (int i = 0; i < objects.Length; ++i)
            {

                GameObject go = objects[i];

                if (i == idx)
                {
                    go.transform.localScale = Vector3.one * scale;
                    go.transform.localRotation = Quaternion.AngleAxis(-20, Vector3.forward);
                }
                else
                {
                    go.transform.localScale = Vector3.one;
                    go.transform.localRotation = Quaternion.identity;
                }
            }

            // Wraps to 0 after the last element; with three objects the highlight runs 0, 1, 2, 0.
            idx++;
            if (idx >= objects.Length)
            {
                idx = 0;
            }

            yield return new WaitForSeconds(intervalSpeed);
        }

    }

    void OnDestroy()
    {

        iTween.Stop(this.gameObject);

        iTween.Stop(this.gameObject);

    }
}
