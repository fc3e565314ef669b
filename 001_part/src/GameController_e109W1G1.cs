/*
 * Judges drops in the salad round. The dish's trigger sets or clears triggerObject, and
 * ActionObject, called when a drag ends, handles two cases. On a hit it sends SuccessAction to
 * that object with a sound, an effect and progress dialogs. On a miss it returns the dragged item
 * to its base with a fail sound. Dropping the object named source calls EndReady, which disables
 * touch and shows the exit UI. NextStage swaps which stage object is active.
 */
using UnityEngine;

[System.Serializable]
public class GameController_e109W1G1 : MonoBehaviour {
	
	public Touch_Controller_Multi touchController;
	public GameObject saladDish;

	public GameObject[] stage;
	
	public GameObject dialogEnd;
	
	/// <summary>
	/// The success count from which every further success also shows the stage dialog.
	/// </summary>
	private int _completeCount = 6;
	
	public GameObject[] dialogSuccessStage;
	
	public GameObject getOut_UI;
	
	public GameObject soundFail;
	public GameObject soundSuccess;
	
	public GameObject effectSuccess;
	
	public GameObject sourceWait;
	
	private GameObject triggerObject;
	private GameObject hitObject;
	private int _successCount;
	
	private int _stageCount;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public virtual void HitObject(Transform t)
	{
		
	}
	
	public virtual void NULLHitObject()
	{
		
	}
	
	public virtual void TouchPositionFeedback(Vector3 v)
	{
		
	}
	
	public virtual void DragObject(Transform t)
	{
		
	}
	
	public virtual void ActionObject(Transform t)
	{
		if(triggerObject)
		{
			triggerObject.SendMessage("SuccessAction");
			
			soundSuccess.SetActive(true);
			SuccessEffect();
		 	_successCount ++;
		 	// The dialog shows on successes 2 and 5 and on each success from 6 on; successes 1, 3
		 	// and 4 show none. Only NextStage advances _stageCount, so the dialog index follows
		 	// the current stage.
		 	if(_successCount == 2 || _successCount == 5 ||  _successCount >= _completeCount)
		 		dialogSuccessStage[_stageCount].SetActive(true);
			
			// Matched by object name, so any object named source ends play here.
			if(triggerObject.name == "source")
				EndReady();
			
			NullTriggerObject();
		}
		else
		{
			t.transform.SendMessage("GotoBasePosition");
			soundFail.SetActive(true);	
		}
		
		// Called on success and on failure, so the dish pulse always ends when a drag is released.
		saladDish.SendMessage("CancleSizeUpDown");
	}
	
	public virtual void NextStage()
	{
		// The post-increment hides the current stage, then the next index is shown. stage must
		// have an entry past the current one.
		stage[_stageCount++].SetActive(false);
		
		stage[_stageCount].SetActive(true);
	}
	
	public virtual void SetTriggerObject(GameObject go)
	{
		print(go.name);
		triggerObject = go;
	}
	
	public virtual void NullTriggerObject()
	{
		print("NullTriggerObject");
		triggerObject = null;
	}
	
	public virtual void SuccessEffect()
	{
		GameObject e = (GameObject)Instantiate(effectSuccess, effectSuccess.transform.position, effectSuccess.transform.localRotation);
		e.SetActive(true);
	}
	
	public virtual void EndReady()
	{
		touchController.Disable_Touch();
		getOut_UI.SetActive(true);
		NullTriggerObject();
		sourceWait.SetActive(false);		
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
