/*
 * Pulses this object's local scale from its starting size up to scaleSize times it and back,
 * counting each full grow-and-shrink cycle and stopping once maxCount cycles are done.
 */
using UnityEngine;

public class ChangeScaleObject : MonoBehaviour {
    public int maxCount = 1;
    public float scaleSize = 1.3f;
    public float scaleSpeed = 1.0f;
    
    private Vector3 scaleOriginal;
    private Vector3 scaleLarge;
    private bool isLarger = true;
    private Vector3 scaleRate = Vector3.zero;
    
    private int scaleCount;
    private bool isNotUsed = false;
    
    void Start() {
        scaleOriginal = transform.localScale;
        scaleLarge = scaleOriginal * scaleSize;
        // The step is added in absolute units, not relative to the starting size: with scaleSize
        // 1.3 and scaleSpeed 1, each axis changes by 0.3 per second, which is 0.006 per 0.02 s
        // fixed step.
        scaleRate = Vector3.one * (scaleSize - 1.0f);
        scaleCount = 0;
     
        print("ChangeScaleObject :: scaleOriginal=" + scaleOriginal + " scaleLarge=" + scaleLarge + " scaleRate=" + scaleRate);
    }
    
    void FixedUpdate() {
        // A maxCount of 0 stops the pulse before any change. A negative maxCount never matches, so
        // the pulsing goes on forever.
        if(scaleCount == maxCount) {
            return;
        }
        
        if(isLarger) {
            transform.localScale += scaleRate * Time.fixedDeltaTime * scaleSpeed;
            if(transform.localScale.x >= scaleLarge.x) {
                isLarger = false;
            }
        } else {
            transform.localScale -= scaleRate * Time.fixedDeltaTime * scaleSpeed;
            if(transform.localScale.x <= scaleOriginal.x) {
                isLarger = true;
                scaleCount++;
            }
        }
    }
}
