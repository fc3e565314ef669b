/*
 * Pulses a set of UI shapes between their original scale and 1.3 times it, as an idle hint. When
 * isUserInput is set (UIAction_e203_w2 does this on a selection), every shape is snapped back to
 * its original scale once, and the component then stops for good through isNotUsed.
 */
using UnityEngine;

public class UIScale_e203_w2 : MonoBehaviour {
    public GameObject[]  UIShapes;
    
    private readonly float SCALE_RATE = 0.3f;
    private readonly int MAX_COUNT = 3;
    
    private GameObject parentObject;
    private Vector3[] scaleOriginal;
    private Vector3[] scaleLarge;
    private Vector3[] scaleDev;
    private bool isLarger = true;
    private Vector3 scaleRate = Vector3.zero;
    
    private int scaleCount;
    private bool isNotUsed = false;
    public bool isUserInput = false;
    
    void Start() {
        scaleOriginal = new Vector3[UIShapes.Length];
        scaleLarge = new Vector3[UIShapes.Length];
        scaleDev = new Vector3[UIShapes.Length];
        for(int i=0 ; i<UIShapes.Length ; i++) {
            scaleOriginal[i] = UIShapes[i].transform.localScale;
            scaleLarge[i] = UIShapes[i].transform.localScale * (1.0f + SCALE_RATE);
        }
        scaleRate = Vector3.one * SCALE_RATE;
        isNotUsed = false;
    }
    
    void FixedUpdate() {
        if(isNotUsed) {
            return;
        }
            
        if(!isUserInput) {
            if(isLarger) {
                // The post-increment compare is true on every fourth fixed step, as the count runs
                // 0 to 3, so the scale moves only then. Each such step changes each axis by 0.3 ×
                // fixedDeltaTime, e.g. 0.006 at 0.02 s.
                if(scaleCount++ == MAX_COUNT) {
                    for(int i=0 ; i<UIShapes.Length ; i++) {
                            UIShapes[i].transform.localScale += scaleRate * Time.fixedDeltaTime;
                            // The direction flips when the last shape's x passes its bound, so all
                            // shapes turn together.
                            if(UIShapes[UIShapes.Length-1].transform.localScale.x >= scaleLarge[UIShapes.Length-1].x) {
                                isLarger = false;
                            }
                    }
                    scaleCount = 0;
                }
            } else {
                if(scaleCount++ == MAX_COUNT) {
                    for(int i=0 ; i<UIShapes.Length ; i++) {
                        UIShapes[i].transform.localScale -= scaleRate * Time.fixedDeltaTime;
                        if(UIShapes[UIShapes.Length-1].transform.localScale.x <= scaleOriginal[UIShapes.Length-1].x) {
                            isLarger = true;
                        }
                    }
                    scaleCount = 0;
                }
            }
        } else {
            for(int i=0 ; i<UIShapes.Length ; i++) {
                if(UIShapes[i].transform.localScale != scaleOriginal[i]) {
                    UIShapes[i].transform.localScale = scaleOriginal[i];
                }
            }
            
            scaleCount = 0;
            isNotUsed = true;
        }
    }
}
