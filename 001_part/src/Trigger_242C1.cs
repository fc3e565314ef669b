/*
 * Counts "drawColl" colliders this object passes; each is turned off and hidden, and the fourth
 * shows the complete scene.
 */
using UnityEngine;

public class Trigger_242C1 : MonoBehaviour {
	
	public GameObject completeScene;
	public GameObject alphaTextureObject;
	/// <summary>
	/// Each collider is turned off and hidden on first touch, so it is only counted once.
	/// </summary>
	private int collCount = 4;

	void Start () {
	}
	
	void Update () {
	
	}
	
	
	public void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.name.ToString() == "drawColl")
		{
			print ("collCount--");
			collCount--;
			((SphereCollider)other.gameObject.GetComponent(typeof(SphereCollider))).enabled = false;
			other.gameObject.SetActive(false);
			if(collCount <= 0)
				End();
		}
		
	}
	
	public void End(){
		alphaTextureObject.SetActive(false);
		completeScene.SetActive(true);
	}
}
