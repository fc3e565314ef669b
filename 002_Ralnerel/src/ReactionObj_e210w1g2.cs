/*
 * Reacts when an object named reactionCollider enters this object's trigger: it plays a sound
 * unless it is already playing and spawns a leaf effect at this object's x and y. An object named
 * one_apple also counts down hits. It shakes on each hit, and after 5 to 7 hits, picked at Start,
 * it falls under gravity and is destroyed 3 s later.
 */
using UnityEngine;
using System.Collections;

public class ReactionObj_e210w1g2 : MonoBehaviour
{
	public GameObject Eff_Leaf;
	public AudioSource Snd_Se;
	
	int rndCount = 3;
	// Use this for initialization
	void Start ()
	{
		rndCount = Random.Range(5,8);
	}
	
	void OnTriggerEnter(Collider coll)
	{
		Debug.Log("Collision");
		if(coll.name.Equals("reactionCollider"))
		{
			if(Snd_Se != null && !Snd_Se.isPlaying)
			{
				Snd_Se.Play();
			}
			
			GameObject EffClone = (GameObject)Instantiate(Eff_Leaf);
			EffClone.transform.position = new Vector3(transform.position.x,transform.position.y,EffClone.transform.position.z);
			EffClone.SetActive(true);
			
			if(gameObject.name.Equals("one_apple"))
			{
				rndCount --;
				
				if(rndCount ==0)
				{
					gameObject.collider.enabled = false;
					gameObject.rigidbody.isKinematic = false;
					gameObject.rigidbody.useGravity = true;
					StartCoroutine("DestoryTimer");
				}
				else
				{
					iTween.PunchRotation(gameObject, new Vector3(0,0,50), 1.5f);					
				}
				
			}
		}
	}
	
	IEnumerator DestoryTimer()
	{
		yield return new WaitForSeconds(3.0f);
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
