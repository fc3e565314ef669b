/*
 * Shows or hides this key's guide effect whenever SetGuide is received.
 */
using UnityEngine;

public class Ep139C201_Xylophone : MonoBehaviour {

	public GameObject guideEffect;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void SetGuide( bool bActive )
	{
		guideEffect.SetActive( bActive );
	}


}
