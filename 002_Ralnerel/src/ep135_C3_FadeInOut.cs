/*
 * Fades an object in each time it is enabled. The target renderer's colour is made fully
 * transparent while keeping its RGB, then an instant iTween fade to alpha 0 on this object calls
 * FadeIn, which fades it to alpha 1 over 2 s.
 */
using UnityEngine;

public class ep135_C3_FadeInOut : MonoBehaviour
{
    public GameObject target;

    public float minAlphaValue;
    public float maxAlphaValue = 1.0f;
    public float speed;

    public bool bAutoPlay = false;

    bool bFadeInMode = true;
    bool bFadeOutMode = false;


    float a;
    float r;
    float g;
    float b;

    // Use this for initialization
    void Start()
    {
        if (target.GetComponent<Renderer>().material.shader.Equals("Transparent/Diffuse"))
        {
            target.GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
        }

        // Only RGB is kept; the material's alpha is dropped and replaced by 0.
        r = target.GetComponent<Renderer>().material.color.r;
        g = target.GetComponent<Renderer>().material.color.g;
        b = target.GetComponent<Renderer>().material.color.b;

        target.GetComponent<Renderer>().material.color = new Color(r, g, b, 0);
    }

    void OnEnable()
    {
       
        if (target.GetComponent<Renderer>().material.shader.Equals("Transparent/Diffuse"))
        {
            target.GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
        }

        r = target.GetComponent<Renderer>().material.color.r;
        g = target.GetComponent<Renderer>().material.color.g;
        b = target.GetComponent<Renderer>().material.color.b;

        target.GetComponent<Renderer>().material.color = new Color(r, g, b, 0);
        // The fades act on this GameObject while the colour reset acts on target, which are the
        // same object only when target points here; oncomplete runs FadeIn after the instant fade.
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 0.0f, "Delay", 0.0f,
        "oncomplete", "FadeIn", "oncompletetarget", this.gameObject));
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void cardEffDisable(float delay)
    {
      
    }

    private void afterEff()
    {
       
    }

    /// <summary>
    /// Called by name through the oncomplete callback set in OnEnable.
    /// </summary>
    private void FadeIn()
    {
        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", 2.0f, "Delay", 0.0f));
    }

    private void AutoPaly()
    {
       
    }
}
