using UnityEngine;

[System.Serializable]
public class setTimeScale : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {
        // Resets any pause left from an earlier scene, as taps are ignored at timeScale 0.
        Time.timeScale = 1.0f;
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }
}
