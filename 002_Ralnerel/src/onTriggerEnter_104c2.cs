/*
 * Each trigger contact with a CollisionBox switches on the next railway piece in array order and
 * plays the link sound. Triggers named endPos and speedDown send messages instead.
 */
using UnityEngine;

public class onTriggerEnter_104c2 : MonoBehaviour {
	
	private int cnt;
	public GameObject[] railway;
	public GameObject touchMgr;
	public AudioSource trainLinkSE;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "CollisionBox") {
			if(cnt < railway.Length) {
				trainLinkSE.Play();
				railway[cnt].SetActive(true);
				cnt++;	
			}
			
			else if(cnt == railway.Length) {
				cnt = 0;
			}
		}
		
		if(other.gameObject.name == "endPos") {
			other.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
		}
		
		if(other.gameObject.name == "speedDown") {
			touchMgr.SendMessage("azzleSpeedDown", SendMessageOptions.DontRequireReceiver);
		}
	}
}
