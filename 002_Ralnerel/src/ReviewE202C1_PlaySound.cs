/*
 * Plays audio on request: ActionStart schedules ActionPlay after delayTime seconds, which plays
 * only the source chosen by SetIndex when bIndexMode is set, or every source otherwise, and
 * ActionStop stops all of them.
 */
using UnityEngine;

public class ReviewE202C1_PlaySound : MonoBehaviour
{
	public float delayTime;
	public AudioSource[] sound;	
	int selectIndex;
	public bool bIndexMode = true;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void ActionStart()
	{		
		Invoke("ActionPlay",delayTime);			
	}
	
	void ActionPlay()
	{
		if(bIndexMode)
		{
			sound[selectIndex].Play();			
		}
		else
		{	
			for(int i=0; i<sound.Length; i++)
			{
				sound[i].Play();
			}		
		}
	}
	
	void ActionStop()
	{
		for(int i=0; i<sound.Length; i++)
		{
			sound[i].Stop();
		}	
	}
	
	void SetIndex(int index)
	{
		selectIndex = index;
	}
}
