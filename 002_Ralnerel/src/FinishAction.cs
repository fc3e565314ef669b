using UnityEngine;

//최초 item이 성공시 발동되는 Action의 script
public class FinishAction : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    //Action 발동시키는 함수
    public void Finish()
    {
        // After 1.5 s the object sinks to y -0.1 over 2 s, keeping its x and z, and is then turned
        // off by unActivate.
        Debug.Log("Finish Action");
        iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x, "y", -0.1f, "z", transform.position.z, "time", 2, "delay", 1.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine, "oncomplete", "unActivate"));
    }

    void unActivate()
    {
        gameObject.SetActive(false);
    }
}
