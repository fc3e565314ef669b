/*
 * Runs a pick-the-right-exit choice, where touch starts off and is opened only by SetTouchEnable.
 * A tap on correctAnswer hides every answer and plays actionItem. A tap on an incorrect one hides
 * just that one and plays the fail item at the same index. Either tap closes touch again.
 */
using UnityEngine;

public class EscapeMaze_S103_C2 : MonoBehaviour {
	
	public GameObject startActionItem;
	public GameObject[] failActionItems;
	public GameObject actionItem;
	public GameObject waitActionItem;
	public float waitItemWaitTime;
	
	public GameObject correctAnswer;
	public GameObject[] incorrectAnswers;
	
	public Camera cam;
	
	int index;
	bool isTouchEnable;
	float checkTime;
	
	
	// Use this for initialization
	void Start () {
		SetCheckTimeNow();
		Input.multiTouchEnabled = false;
		if(startActionItem) 
		{	startActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(Time.timeScale==0)
				{	return;		}
				
				if(hit.transform.gameObject == correctAnswer)
				{
					correctAnswer.SetActive(false);
					for(int i = 0; i < incorrectAnswers.Length; i++)
					{
						incorrectAnswers[i].SetActive(false);
					}
					if(actionItem)
					{
						actionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);		
					}
					SetTouchDisable();
				}
				else
				{	
					for(index=0; index < incorrectAnswers.Length; index++)
					{
						if(hit.transform.gameObject == incorrectAnswers[index])
						{
							incorrectAnswers[index].SetActive(false);
							// failActionItems is read by the same index as incorrectAnswers, so it
							// needs at least as many entries.
							if(failActionItems[index])
							{
								failActionItems[index].SendMessage("ActionStart", SendMessageOptions.RequireReceiver);				
							}
							SetTouchDisable();
							
							break;
						}
						
					}
						
				}
				
				
			}
		}
		
		// While touch is open, waitActionItem plays every waitItemWaitTime seconds, timed from
		// Start or the last wait action, not from when touch opened.
		if(isTouchEnable && (checkTime + waitItemWaitTime <= Time.time))
		{
			SetCheckTimeNow();
			if(waitActionItem)
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);			
			}
		}
	}
	
	
	void SetTouchEnable(){
		isTouchEnable = true;
	}
	
	void SetTouchDisable(){
		isTouchEnable = false;
	}
	
	void SetCheckTimeNow(){
		checkTime = Time.time;
	}
	
}
