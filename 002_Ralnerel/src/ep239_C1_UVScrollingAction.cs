/*
 * Scrolls a renderer's main texture offset at uvAnimationSpeed per second. Messages set that speed
 * to match the lake, where a negative x scrolls left.
 */
using UnityEngine;

public class ep239_C1_UVScrollingAction : MonoBehaviour 
{
	public Vector2 uvAnimationSpeed = new Vector2( 1.0f, 0.0f );
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		// The offset keeps growing while the renderer is disabled, so the scroll resumes further
		// along.
		uvOffset += ( uvAnimationSpeed * Time.deltaTime );
		
		if ( GetComponent<Renderer>().enabled )
		{
			GetComponent<Renderer>().material.SetTextureOffset ( "_MainTex", uvOffset );
		}
	}
	
	void SpeedUpUv(int Index)
	{
		Debug.Log("SpeedUpUv SpeedUpUv");
		
		// Same 20% per index as the lake: index 5 gives -0.6.
		uvAnimationSpeed = new Vector2(-0.3f * (1.0f + 0.2f * Index), 0.0f);
	}
	
	void OriginalSpeedUv()
	{
		uvAnimationSpeed = new Vector2(-0.3f, 0.0f);
	}
	
	void BoosterActionUV()
	{
		uvAnimationSpeed = new Vector2(-1.125f, 0.0f);
	}
	
	void EndStartUV()
	{
		uvAnimationSpeed = new Vector2(-0.3f * 2.0f, 0.0f);
	}
	
	void EndingActionUV()
	{
		uvAnimationSpeed = new Vector2(-0.1f * 2.0f, 0.0f);
	}
	
	void CrashAction()
	{
		uvAnimationSpeed = new Vector2(-0.0f, 0.0f);
	}
}
