/*
 * Runs one spot-the-object question. Start fires the start action, and touch is opened later by
 * message. Tapping the correct or a wrong answer stops the voices, closes touch and starts the
 * success or fail action; after an idle period the wait action starts.
 */
using UnityEngine;

public class ISpyGameCon_112_C3 : MonoBehaviour 
{
	public GameObject[] voiceCharacters;
	public GameObject startActionItem;
	public GameObject successActoinItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;
	public GameObject correctAnswer;
	public GameObject[] incorrectAnswers;
	public Camera cam;
	private bool isTouchEnable;
	private float checkTime				= float.MaxValue;

	void Start ()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void Update () 
	{
		// Touch must be enabled first; taps on unlisted objects change nothing.
		if(isTouchEnable)
		if(Input.GetMouseButtonDown(0))
		{
			Ray				ray		= cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit		hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				GameObject	go	= hit.transform.gameObject;
				if (go == correctAnswer)
				{
					
					for (int i=0; i<voiceCharacters.Length; i++)
					{
						voiceCharacters[i].audio.Stop();
					}

					SetIsTouchDisable();
					checkTime			= float.MaxValue;
					
					successActoinItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

				}
				else
				{
	                for (int i = 0; i < incorrectAnswers.Length; i++)
					{
						if (go == incorrectAnswers[i])
						{
							for (int j=0; j<voiceCharacters.Length; j++)
							{
								voiceCharacters[j].audio.Stop();
							}
							
							SetIsTouchDisable();
							checkTime			= float.MaxValue;
							// The fail action gets the tapped answer's index in incorrectAnswers
							// before it is started.
							failActionItem.SendMessage("SetIndex", i, SendMessageOptions.DontRequireReceiver);
							failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
		
		// Only a SetCheckTimeNow call made while touch is enabled arms this; it fires once, 10
		// seconds later, and then resets to float.MaxValue.
		if (checkTime + 10f < Time.time)
		{
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			checkTime			= float.MaxValue;
		}
	}

	void SetIsTouchEnable() {
		isTouchEnable		= true;
	}

	void SetIsTouchDisable() {
		isTouchEnable		= false;
	}
	
	void SetCheckTimeNow() {
		if (isTouchEnable) {
			checkTime			= Time.time;
		}
	}
}
