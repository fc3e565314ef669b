/*
 * Makes each instrument respond to a tap: it plays that instrument's sound, pops the instrument up
 * and eases it back, drops a random note effect at the hit point and hides the instrument's hand
 * hint. instruments, instrument_sounds and eff_hand_touches are matched by index. The hints and
 * the UI camera show only while this component is enabled.
 */
using UnityEngine;

public class InstrumentCon_S108_C3 : MonoBehaviour { // S1-08-3
    public GameObject[] instruments;
    public AudioSource[] instrument_sounds;
    public Camera ui_cam;
    public Camera cam; 
    public GameObject[] eff_notes;
    public GameObject[] eff_hand_touches;
    private Vector3[] origininstrumentsScale;

    void Start()
    {
        origininstrumentsScale = new Vector3[instruments.Length];
        for (int i = 0; i < origininstrumentsScale.Length; i++)
        {
            // Scales are recorded once here, so repeated taps always return to the starting size
            // rather than to a mid-animation one.
            origininstrumentsScale[i] = instruments[i].transform.localScale;
        }
    }
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            
            if (Physics.Raycast(ray, out hit, 100f))
            {
                for (int i = 0; i < instruments.Length; i++)
                {
                    if (hit.transform.gameObject == instruments[i])
                    {
                        instrument_sounds[i].Play();
                        // Example: a scale of (1,1,1) jumps to (1.3,1.3,1.3); Stop cancels any
                        // running tween, so the 0.5 s ease back starts again from there.
                        instruments[i].transform.localScale = Vector3.Scale(new Vector3(1.3f, 1.3f, 1.3f), origininstrumentsScale[i]);
                        iTween.Stop(instruments[i]);
                        iTween.ScaleTo(instruments[i], iTween.Hash("scale", origininstrumentsScale[i], "time", 0.5f, "delay", 0.05f));

                        int index = Random.Range(0, eff_notes.Length);
                        GameObject eff = Instantiate(eff_notes[index], hit.point, eff_notes[index].transform.rotation) as GameObject;
                        eff.SetActive(true);

                        if(eff_hand_touches[i].activeSelf)
                            eff_hand_touches[i].SetActive(false);
                        break;
                    }
                }
            }
        }
	}

    void OnEnable()
    {
        for (int i = 0; i < eff_hand_touches.Length; i++)
            eff_hand_touches[i].SetActive(true);
        ui_cam.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        for (int i = 0; i < eff_hand_touches.Length; i++)
            eff_hand_touches[i].SetActive(false);
        ui_cam.gameObject.SetActive(false);
    }
}
