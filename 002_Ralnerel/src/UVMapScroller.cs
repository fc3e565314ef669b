/*
 * Scrolls the main texture of this object's material every frame by uvAnimationSpeed times a rate
 * multiplier. SpeedUp and SpeedDown multiply and divide that multiplier, SpeedOriginal resets it,
 * and Stop freezes scrolling for good.
 */
using UnityEngine;

[RequireComponent (typeof(Renderer))]
[AddComponentMenu("Pet & Pritevio_/[Util]/UVMapScroller")]
///<summary>
/// Script for scrolling UV Texture
///</summary>
public class UVMapScroller : MonoBehaviour {
    public Vector2 uvAnimationSpeed = new Vector2 (1.0f, 0.0f);
    public float speedIncreaseRate = 20.0f;

    private bool bGameEnd;
    private Vector2 uvOffset = Vector2.zero;
    private float increaseRate = 1f;

    void LateUpdate() {
        if(bGameEnd) {
            return;
        }
        
        // The offset keeps building while the renderer is disabled; it is only applied while
        // enabled.
        uvOffset += (uvAnimationSpeed * Time.deltaTime * increaseRate);
        if (renderer.enabled) {
            renderer.material.SetTextureOffset ("_MainTex", uvOffset);

        }
    }
    
    void Stop() {
        bGameEnd = true;
    }
    
    void SpeedUp() {
        // Repeated calls compound: with a rate of 20, two calls scroll 400 times faster, and a
        // matching SpeedDown undoes each one.
        increaseRate *= speedIncreaseRate;
    }
    
    void SpeedDown() {
        increaseRate /= speedIncreaseRate;
    }
    
    void SpeedOriginal() {
        increaseRate = 1f;
    }
}
