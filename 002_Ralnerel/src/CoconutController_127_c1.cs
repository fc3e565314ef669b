/*
 * Counts three seconds down by frame time and then destroys the object it sits on.
 */
using UnityEngine;

public class CoconutController_127_c1 : MonoBehaviour {
	
	float waitDelayTime = 3.0f;
	float limitTime = 3.0f;
	
	// Update is called once per frame
	void Update () 
	{	
		limitTime -= Time.deltaTime;
		if(limitTime<0)
		{			
			DestroyGameObject();
		}
		
	}

	void DestroyGameObject()
	{
		Destroy(gameObject);
	}
}
