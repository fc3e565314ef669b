/*
 * Jitters the object around its starting position when isShake is set. Update turns the flag into
 * a 70-frame countdown. On each even count above one, shakeObject tweens a small random offset,
 * and the last step tweens back to the position saved in Start.
 */
using UnityEngine;

[System.Serializable]
public class ShakeObject : MonoBehaviour
{
	public bool isShake = false;
	public int countV = 0;
	public Vector3 originalPos;
    
	// Use this for initialization
	public virtual void Start()
	{
		originalPos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if ( isShake ) {
			// A new request made while the countdown is running does not restart it.
			if ( countV <= 0 ) countV = 70;
			isShake = false;//close
		}
		

		if ( countV > 0 ) shakeObject();
	}

	public virtual void shakeObject()
	{
		float x = 0;
		float y = 0;
		float z = 0;

		countV--;

		if ((countV) % 2 == 0 && countV > 1)
		{

			x = Random.Range(-0.02f,0.02f);
			y = Random.Range(-0.02f,0.02f);
			z = Random.Range(-0.02f,0.02f);
			iTween.MoveTo(gameObject, iTween.Hash( "x",gameObject.transform.position.x+x,"y",gameObject.transform.position.y+y,"z",gameObject.transform.position.z+z, "easeType", "linear", "time", (0.01f) ) );
		}
        
		if ( countV <= 1 ) iTween.MoveTo(gameObject, iTween.Hash( "x",originalPos.x,"y",originalPos.y,"z",originalPos.z, "easeType", "linear", "time", (0.01f) ) );
	}
}
