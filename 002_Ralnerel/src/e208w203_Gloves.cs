/*
 * Drives one glove on the grid. The creator sets isCorrect and sends MoveUp to raise the glove.
 * MoveDown sinks it, then asks the creator to remove and destroy it. The success and fail modes
 * play feedback and report to the creator, and AnimationPlay runs a delayed catch animation that
 * settles into an idle loop.
 */
using UnityEngine;

public class e208w203_Gloves : MonoBehaviour {
	public GameObject glovesCreator;
	public GameObject[] successEffect;
	public GameObject gloves;
	public bool isCorrect;
	private Animator gloveAnimator;
	
	public float moveUpDistance = 0.3f;
	void Start()
	{
		gloveAnimator = gameObject.GetComponent<Animator>(); 
		
	}
	void MoveUp()
	{
		iTween.MoveBy(gameObject, iTween.Hash("y", moveUpDistance, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
	}
	void MoveDown()
	{
		// The glove sinks 2.5 times its rise, so with the default 0.3 it goes up 0.3 and down
		// 0.75. RemoveTarget fires only after the 0.5 s delay and the 1.5 s move.
		iTween.MoveBy(gameObject, iTween.Hash("y", -moveUpDistance*2.5f ,"time", 1.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "MoveDownComplete", "oncompletetarget", gameObject));
	}
	void MoveDownComplete()
	{
		glovesCreator.SendMessage("RemoveTarget", gameObject, SendMessageOptions.DontRequireReceiver);
	}
	void PlaySuccessMode()
	{
		for(int i=0; i<successEffect.Length; i++)
		{
			successEffect[i].SetActive(true);
		}
		iTween.RotateBy(gloves, iTween.Hash("x", 0.05f, "time", 0.5f));
		// For RotateBy, amounts are whole turns, so this spins the glove three times over 1.5 s,
		// starting once the 0.5 s tilt ends.
		iTween.RotateBy(gameObject, iTween.Hash("y", 3.0f, "delay", 0.5f, "time", 1.5f, "easetype", iTween.EaseType.linear));
		MoveDown();		
		glovesCreator.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
	}
	void PlayFailMode()
	{
		iTween.PunchRotation(gameObject, iTween.Hash("z", 10.0f, "time", 0.5f));
		SetFailStep();
	}
	void SetFailStep()
	{
		glovesCreator.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);
	}
	void SetGloveCorrectInfo(bool bCorrect)
	{
		isCorrect = bCorrect;
	}
	public bool GetGloveCorrectInfo()
	{
		return isCorrect;
	}
	void AnimationPlay()
	{
		Invoke("PlayGloveCatchAction", 0.2f);
	}
	void PlayGloveCatchAction()
	{
		gloveAnimator.SetBool("Action", true);
		gloveAnimator.SetFloat("ActionType", 1);
		Invoke("PlayGloveIdleAction", 0.5f);
	}
	void PlayGloveIdleAction()
	{
		gloveAnimator.SetBool("Action", false);
		gloveAnimator.SetBool("LoopAction", true);
		gloveAnimator.SetFloat("LoopActionType", 1);
	}
}
