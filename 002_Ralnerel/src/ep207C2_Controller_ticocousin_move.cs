/*
 * Walks this object along its local down axis each physics step, pausing while it is within
 * distance of followingTarget; an object whose followingTarget is itself always walks. Entering a
 * marker listed in rotationCheckItem can turn it 90 degrees about z. At a crosswalk whose flag is
 * set it halts (on entry only when it follows itself, and while staying in any case) until the
 * flag clears, then turns that sign red and walks on. ActionStart begins the walk.
 */
using UnityEngine;
using System.Collections;

public class ep207C2_Controller_ticocousin_move : MonoBehaviour {
	
	public GameObject followingTarget;
	public GameObject[] rotationCheckItem;
	
	public GameObject controller;
	
	int mode;
	
	GameObject trigger;
	
	GameObject temp;
	int direction = -1;
	
	
	public float distance = 0.7f;
	float curDistance;
	public float delayTime;
	public bool bStop = true;
	int count;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnUpdate () {
		
	}
	
	void FixedUpdate()
	{
		if(bStop == true)
		{
			return;
		}
		
		curDistance = Vector3.Distance(this.gameObject.transform.position, followingTarget.transform.position);
		
		if(followingTarget == this.gameObject || curDistance > distance)
		{
			this.gameObject.transform.Translate(Vector3.down * Time.deltaTime * 0.5f);
		}
	}
	
	void ActionStart()
	{
		bStop = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.tag == "CollisionBox")
		{
			if(other.gameObject.GetComponent<ep207C2_Controller_sign>().GetCrossWalkState())
			{
				if(this.gameObject == followingTarget)
				{
					bStop = true;
					temp = other.gameObject;
					
					StopCoroutine("TimeCheck");
			
					StartCoroutine("TimeCheck");
				}
				
				
			}
		}
		else if(other.gameObject != trigger)
		{
			
			int markerIndex = CheckTriggerItemIndex(other); // -1 : not found
		
	
			if(markerIndex > -1)
			{
				
				// This is integer division, so the quotient is 1 when (1 + markerIndex) * 90 is at
				// least z + 90 but less than twice that. At z 0 only marker 0 turns the object,
				// and at z 90 markers 1 and 2 do.
				if(((1 + markerIndex) * 90) / ((int)(this.transform.eulerAngles.z + 90)) == 1)
				{
				iTween.RotateTo(this.gameObject,iTween.Hash("z",
							this.transform.eulerAngles.z + 90,"time",1f, 
							"easetype",iTween.EaseType.linear,
							"oncomplete","OnComplete",
							"oncompletetarget",this.gameObject));	
				
				mode = (int)((this.transform.eulerAngles.z + 90) / 90) % 2;
				
				
				
				if((this.transform.eulerAngles.z + 90) >= 89)
				{
					if((this.transform.eulerAngles.z + 90) <= 181)
					{
						direction = 1;
					}
					else
					{
						direction = -1;
					}
				}
				else
				{
					direction = -1;
				}
				
				
				count++;
				}

			}
			
			
			
		}
		
		// Remembering the last collider keeps a repeat entry of the same marker from turning the
		// object again.
		trigger = other.gameObject;
	}
	
	void OnTriggerStay(Collider other)
	{ 
		if(other.gameObject.tag == "CollisionBox")
		{
			if(other.gameObject.GetComponent<ep207C2_Controller_sign>().GetCrossWalkState())
			{
					bStop = true;
					temp = other.gameObject;
					
					StopCoroutine("TimeCheck");
			
					StartCoroutine("TimeCheck");
			
			}
		}
	}
	
	IEnumerator TimeCheck()
	{
		while(temp.gameObject.GetComponent<ep207C2_Controller_sign>().GetCrossWalkState())
		{
			yield return new WaitForFixedUpdate();
		}
		
		if(!temp.GetComponent<ep207C2_Controller_sign>().GetCrossWalkState())
		{
			temp.GetComponent<ep207C2_Controller_sign>().ChangeSignState(false);
			bStop = false;
		}
	}
	
	void OnComplete()
	{
		if(followingTarget == this.gameObject)
		{
		// Only a self-following object reports here. With four markers, the third turn sends
		// StopAnimation and the fourth resets the count and stops.
		if(count == rotationCheckItem.Length - 1)
		{
			
			
			controller.SendMessage("StopAnimation",SendMessageOptions.DontRequireReceiver);
			
		}
		else if(count == rotationCheckItem.Length)
		{
			count = 0;
			bStop = true;
		}
		}
		
		
	}
	
	int CheckTriggerItemIndex(Collider other)
	{
			int m_index = -1;
		for(int i=0;i<rotationCheckItem.Length;i++)
		{
			if(rotationCheckItem[i] == other.gameObject)
			{
				m_index = i;
			}
		}
		return m_index;
	}
}
