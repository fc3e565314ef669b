/*
 * Scrolls the material's _MainTex offset by uvAnimationSpeed per second, skipping the write while
 * the renderer is disabled.
 */
using UnityEngine;

public class e204_C2_UvScrolling : MonoBehaviour {
  
  public Vector2 uvAnimationSpeed = new Vector2( 1.0f, 0.0f );
  private Vector2 uvOffset = Vector2.zero;
   
  void LateUpdate() {
  
    uvOffset += ( uvAnimationSpeed * Time.deltaTime );
    if ( renderer.enabled )
    {
        renderer.material.SetTextureOffset ("_MainTex", uvOffset);
    }         
  }
  
void SpeedUp(int Index)
{
    Debug.Log("SpeedUpUv SpeedUpUv");
    // Calls compound: SpeedUp(5) twice makes x nine times larger, and y is reset to 0.
    uvAnimationSpeed = new Vector2(uvAnimationSpeed.x * (1 + 0.4f * Index), 0.0f);
}
}
