/*
 * Pulses the meshes of tables that have no food between defaultScale and targetScale, and can
 * later send every mesh back to defaultScale. With autoPlay set, pulsing restarts each time the
 * object is enabled, not only once. Every entry in table needs a Table_e109W2G2 component.
 */
using UnityEngine;

[System.Serializable]
public class ScaleLoopTable_e109W2G2 : MonoBehaviour
{
    public GameObject[] table;
    public Vector3 defaultScale;
    public Vector3 targetScale;
    public float delayTime;
    public float playTime;

    //Auto Scaling on enable
    public bool autoPlay;          

    public ScaleLoopTable_e109W2G2() {

    }

    public virtual void Start()
    {

    }

    public virtual void OnEnable()
    {
        if (autoPlay)
        {
            PlayAction();
        }
    }

    public virtual void PlayAction()
    {
        foreach (GameObject ui in table)
        {
            // Tables whose foodOnTable is true are skipped and keep their current scale.
            if (!((Table_e109W2G2)ui.GetComponent(typeof(Table_e109W2G2))).GetFoodOnTable())
            {
                // delayTime and playTime give the wait before and the length of each scale tween.
                iTween.ScaleTo(((Table_e109W2G2)ui.GetComponent(typeof(Table_e109W2G2))).GetMesh(), iTween.Hash("scale", targetScale, "delay", delayTime, "time", playTime, "LoopType", "PingPong"));
            }
        }


    }

    /// <summary>
    /// Stop is called on each table's mesh, then the mesh is tweened back to defaultScale after
    /// delayTime.
    /// </summary>
    public virtual void StopAction()
    {
        foreach (GameObject ui in table)
        {
            // Stopping first keeps the looping scale tween from running against the return tween.
            iTween.Stop(((Table_e109W2G2)ui.GetComponent(typeof(Table_e109W2G2))).GetMesh());
            iTween.ScaleTo(((Table_e109W2G2)ui.GetComponent(typeof(Table_e109W2G2))).GetMesh(), iTween.Hash("scale", defaultScale, "delay", delayTime, "time", playTime));
        }
    }

 
  }
