/*
 * While switched on by the StartEff message (and off by StopEff), each left mouse press spawns a
 * copy of Eff_Touch at the pressed screen point and plays SE_Touch.
 */
using UnityEngine;

public class EP004_C1_ScreenTouchEff : MonoBehaviour {

    public Camera UICamera;

    public bool isTouchEnable = false;

    public GameObject Eff_Touch;

    public GameObject SE_Touch;

    public string[] strFuntionsName = new string[2] { "StartEff", "StopEff" };

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isTouchEnable)
            if (Input.GetMouseButtonDown(0))
            {
                TouchEff(Input.mousePosition);
			}
	}
	
    void TouchEff(Vector3 touchPos)
    {
        if (UICamera != null)
        {
            // Input.mousePosition has z 0, so only x and y of the projected point are used. The
            // copy keeps the template's z, which keeps it at its layer's depth.
            Vector3 v3 = UICamera.ScreenToWorldPoint(touchPos);
            if (Eff_Touch != null)
            {
                // The template stays in place and each press gets its own copy.
                GameObject tempEff = Instantiate(Eff_Touch, Eff_Touch.transform.position, Eff_Touch.transform.rotation) as GameObject;
                tempEff.SetActive(true);
                tempEff.transform.position = new Vector3(v3.x, v3.y, Eff_Touch.transform.position.z);
            }
            
            if (SE_Touch != null)
            {
                SE_Touch.audio.Play();
            }
        }
    }
	
    public void StartEff()
    {
        isTouchEnable = true;
    }

    public void StopEff()
    {
        isTouchEnable = false;
    }
}
