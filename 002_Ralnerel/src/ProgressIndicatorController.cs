using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps at most one progress indicator, spawned under this object.
/// </summary>
public class ProgressIndicatorController : MonoBehaviour
{

    public GameObject progressIndicator;
    public GameObject currentProgressIndicator;

    public bool check = false;

    private static ProgressIndicatorController instance;
    public static ProgressIndicatorController Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // A second controller destroys itself, so the first one stays the instance.
        if (instance != null)
        {
            DestroyImmediate(this.gameObject);
            return;
        }

        if (!check)
        {
            instance = this;
            check = true;
        }
    }

    void OnDestroy()
    {
        StopCoroutine("WaitTick");
    }

    // 显示progress指示器
    public void ShowProgressIndicator()
    {
        // A pending delayed destroy is cancelled and any existing indicator is removed first, so
        // repeated calls never stack them and the new one is not destroyed by an earlier hide.
        StopCoroutine("WaitTick");
        if (instance != null)
        {
            DestroyImmediateProgressIndicator();
        }

        if (progressIndicator != null && currentProgressIndicator == null)
        {
            GameObject go = Instantiate(progressIndicator) as GameObject;
            go.transform.parent = this.gameObject.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            // Placed at (1,1,1) local, not at the origin.
            go.transform.localPosition = new Vector3(1, 1, 1);

            currentProgressIndicator = go;

        }

    }

    // 销毁进展指标
    public void DestroyProgressIndicator()
    {
        StartCoroutine("WaitTick");
    }

    public void DestroyImmediateProgressIndicator()
    {
        if (currentProgressIndicator != null)
        {
            DestroyImmediate(currentProgressIndicator);
            currentProgressIndicator = null;
        }
    }

    /// <summary>
    /// Started by name, so OnDestroy and ShowProgressIndicator can stop it by the same string.
    /// </summary>
    IEnumerator WaitTick()
    {
        yield return new WaitForSeconds(0.5f);

        if (currentProgressIndicator != null)
        {
            Destroy(currentProgressIndicator);
            currentProgressIndicator = null;
        }
    }
}
