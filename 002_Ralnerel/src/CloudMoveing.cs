using UnityEngine;

public class CloudMoveing : MonoBehaviour {
	


	// Use this for initialization
	void Start () {
	
		// At speed 0.05 units per second, the 500-unit move takes about 10000 seconds before the
		// cloud is destroyed.
		iTween.MoveTo(gameObject
		              ,iTween.Hash("x",transform.position.x+500
		             ,"speed",0.05f
		             ,"looptype",iTween.LoopType.none
		             ,"easetype",iTween.EaseType.linear
		             ,"oncomplete","CloudDead"
		              )
		              );
		
	}
	
	void CloudDead(){
		
		Destroy (gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
