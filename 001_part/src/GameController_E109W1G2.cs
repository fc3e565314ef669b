/*
 * Runs the pie-making round. Touch callbacks report the picked dough, a trigger zone reports what
 * is over the pie, and ActionObject on release decides success or failure. A dough pick stores the
 * chosen shape as 0 or 1 under a PlayerPrefs key that SetPie later reads. triggerObject is the
 * state these calls share: it is set on a dough pick or on trigger enter, and cleared on trigger
 * exit or after a success.
 */
using UnityEngine;

[System.Serializable]
public class GameController_E109W1G2 : MonoBehaviour {
	
	public Touch_Controller_Multi touchController;
	
	public GameObject[] selectItem;
	
	public GameObject pie;
	
	public int successCount;
	
	public GameObject[] endAction;
	
	public GameObject soundSuccess;
	public GameObject soundFail;
	public GameObject effectSuccess;
	
	public GameObject clickSound;
	
	private int nowStageCount;
	private int nowSuccessCount;
	
	private GameObject triggerObject;
	private GameObject hitObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public virtual void HitObject(Transform t)
	{
		string target = t.gameObject.name.ToString();
		// Only these two names count. Any other hit leaves triggerObject and the saved shape
		// unchanged.
		if(target == "circle_dough_01")
		{
			
			PlayerPrefs.SetInt("MakePie_e109W1G2", 0);
			triggerObject = t.gameObject;
			clickSound.SetActive(true);
		}
		else if
		(target == "square_dough_01")
		{
			PlayerPrefs.SetInt("MakePie_e109W1G2", 1);
			triggerObject = t.gameObject;
			clickSound.SetActive(true);
		}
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
		// A non-null triggerObject means something is over the pie at release; otherwise the
		// dragged item is sent back.
		if(triggerObject)
		{
			triggerObject.SendMessage("SuccessAction");
			
			soundSuccess.SetActive(true);
			SuccessEffect();
			
			nowSuccessCount ++;
			
			// Stage actions fire on the first, second and fourth success. Successes 1, 2 and 4
			// activate endAction[0], [1] and [2], while the third advances nothing.
			if(nowSuccessCount == 1 || nowSuccessCount == 2 || nowSuccessCount == 4)
				endAction[nowStageCount ++].SetActive(true);
			
			NullTriggerObject();
		}
		else
		{
			t.transform.SendMessage("GotoBasePosition");
			soundFail.SetActive(true);
		}
		
		// Runs in both outcomes, so the pie pulse always stops on release.
		pie.SendMessage("CancleSizeUpDown");
	}
	
	public virtual void SetTriggerObject(GameObject go)
	{
		triggerObject = go;
	}
	
	public virtual void NullTriggerObject()
	{
		triggerObject = null;
	}
	
	public virtual void SuccessEffect()
	{
		GameObject e = (GameObject)Instantiate(effectSuccess, effectSuccess.transform.position, effectSuccess.transform.localRotation);
		e.SetActive(true);
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
