using UnityEngine;

[System.Serializable]
public class CameraFadeIn_106C2 : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {
		iTween.CameraFadeAdd();      
		// Starts fully covered and fades in over 2 seconds.
		iTween.CameraFadeFrom( iTween.Hash( "amount", 1f, "time",2 ) );
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }
}
