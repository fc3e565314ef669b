/*
 * Runs the frying-pan round, where a shake is detected in two ways. One is vertical touch swipes
 * reported through TouchPositionFeedback; the other, while acceleration mode is on, is a strong y
 * reading checked each frame in Update. Each detected shake calls SuccessAction, which plays the
 * pan's shake, lights one more smoke effect and, on every third shake, starts the fly animation.
 * Drops onto the pan are judged in ActionObject. The second and fourth successes run stage-end
 * actions, and the fourth also turns acceleration mode off. SetEmission starts a per-frame fade of
 * the smoke emitters.
 */
using UnityEngine;

[System.Serializable]
public class GameController_e109W1G3 : MonoBehaviour {
	
	public Touch_Controller_Multi touchController;
	
	public Camera ui2DCamera;
	public Camera main3DCamera;

	public GameObject fryingpan;
	public GameObject[] stage;
	public GameObject[] dialogSuccess;
	public GameObject dialogEnd;
	public GameObject[] stageEndAction;
	
	public GameObject effectSuccess;
	
	public GameObject soundSuccess;
	public GameObject soundFail;
	
	public GameObject[] smokeEffect;
	
	public bool isAccelerationMode = false;
	private bool isEmission = false;
	
	/// <summary>
	/// Index of the next smoke effect to enable. It is capped by smokeEffect.Length, so extra
	/// shakes light nothing more.
	/// </summary>
	private int smokeCount = 0;
	
	private GameObject triggerObject;
	private GameObject hitObject;
	private int _successCount;
	
	private int _stageCount;
	
	private int _completeCount = 6;
	

	//////////
	// test //
	//////////
	private float touchStartPointY = 0;
	
	/// <summary>
	/// Each flag is set when the touch moves more than 25 units up or down from the reference. Both
	/// must be set before a swipe counts as a shake.
	/// </summary>
	private bool successUp;
	private bool successDown;
	
	private int shakeCount;
	
	private float accelerationStartTime;
	
	/// <summary>
	/// Blocks repeat accelerometer shakes until 1.55 seconds after the last one.
	/// </summary>
	private bool isShakeAnimation = false;
	
	void Start () {
		
	}
	
	void Update () {
		// Lowers max emission by 10 and min emission by 3 per second, both clamped at zero. For
		// example, a max of 20 reaches zero after two seconds.
		if(isEmission)
		{
			foreach(GameObject go in smokeEffect)
			{
				((ParticleEmitter)go.GetComponent(typeof(ParticleEmitter))).maxEmission -= Time.deltaTime*10;			
				
				if(((ParticleEmitter)go.GetComponent(typeof(ParticleEmitter))).maxEmission <= 0)
				{
					((ParticleEmitter)go.GetComponent(typeof(ParticleEmitter))).maxEmission = 0;
					// The fade stops on later frames once any one emitter's max emission reaches
					// zero.
					isEmission = false;
				}
					
					
				((ParticleEmitter)go.GetComponent(typeof(ParticleEmitter))).minEmission -= Time.deltaTime*3;			
				if(((ParticleEmitter)go.GetComponent(typeof(ParticleEmitter))).minEmission <= 0)
					((ParticleEmitter)go.GetComponent(typeof(ParticleEmitter))).minEmission = 0;
				
				
			}
		}
		
		if(isAccelerationMode)
		if(Input.acceleration.y < -0.75f || Input.acceleration.y > 0.75f)
		{
			if(!isShakeAnimation)
			{
				accelerationStartTime = Time.time;
				isShakeAnimation = true;
				SuccessAction();
			}
		}
		
		if(isShakeAnimation)
		if(accelerationStartTime + 1.55f < Time.time)
		{
			isShakeAnimation = false;
		}
	}
	
	public virtual void HitObject(Transform t)
	{
		
	}
	
	public virtual void NULLHitObject()
	{
		
	}
	
	public virtual void TouchPositionFeedback(Vector3 v)
	{
		// The first feedback after a reset only records the reference point.
		if(touchStartPointY == 0)
			touchStartPointY = v.y;
		else
		{
			// Each time a move passes 25 units, the reference resets to the new y, so the next
			// direction is measured from the turning point. For example, 100 to 130 sets up, then
			// 130 to 100 sets down and fires a shake.
			if(v.y - touchStartPointY > 25)
			{
				successUp = true;	
				touchStartPointY = v.y;
			}
			
			if(v.y - touchStartPointY < -25)
			{
				successDown = true;
				touchStartPointY = v.y;
			}
		}
		
		if(successUp && successDown)
			SuccessAction();
	}
	
	public virtual void SuccessAction()
	{
		fryingpan.SendMessage("ShakeAnimationStart");
		shakeCount ++;
		
		// Clearing the reference and both flags means the next shake needs a fresh up and down
		// swipe.
		touchStartPointY = 0;
		
		successUp = false;
		successDown = false;
		
		if(smokeCount < smokeEffect.Length)
			smokeEffect[smokeCount ++].SetActive(true);
	
		// Every third shake flies the food, and the count restarts.
		if(shakeCount >= 3)
		{
			fryingpan.SendMessage("FlyAnimationStart");
			
			shakeCount = 0;
		}
	}
	
	public virtual void DragObject(Transform t)
	{
		
	}
	
	public virtual void ActionObject(Transform t)
	{
		if(triggerObject)
		{
			triggerObject.SendMessage("SuccessAction");
			SuccessEffect();
		 	AddSuccessCount();
							
			soundSuccess.SetActive(true);
			
			// Picks one of the success dialogs at random. Random.Range with ints excludes the
			// upper bound, so every index is valid.
			dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);
			
			NullTriggerObject();
		}
		else
		{
			t.transform.SendMessage("GotoBasePosition");
			soundFail.SetActive(true);
		}

		fryingpan.SendMessage("CancleSizeUpDown");
	}
	
	public virtual void AddSuccessCount()
	{
	 	_successCount ++;
	 	
	 	// Successes 2 and 4 end a stage and disable touch, and the fourth also stops accelerometer
	 	// shakes.
	 	if(_successCount == 2 || _successCount == 4)
	 		NextStage();
	 		
	 	if(_successCount == 4)
	 		DisableAccelerationMode();
	 		
	}
	
	public virtual void NextStage()
	{
		touchController.Disable_Touch();
		
		// The post-increment means the first call activates stageEndAction[0] and the second
		// activates stageEndAction[1].
		stageEndAction[_stageCount++].SetActive(true);
	}
		
	public virtual void SetTriggerObject(GameObject go)
	{
		print(go.name);
		triggerObject = go;
	}
	
	public virtual void EnableAccelerationMode()
	{
		isAccelerationMode = true;
	}
	
	public virtual void DisableAccelerationMode()
	{
		isAccelerationMode = false;	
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

	/// <summary>
	/// Set3DCamera and Set2DCamera switch the touch controller between the two cameras.
	/// </summary>
	public virtual void Set3DCamera()
	{
		touchController.Set_TargetCamera(main3DCamera);
	}
	
	public virtual void Set2DCamera()
	{
		touchController.Set_TargetCamera(ui2DCamera);
	}
	
	public virtual void SetEmission()
	{
		isEmission = true;
	}
	
	public virtual void EndReady()
	{
		touchController.Disable_Touch();
		NullTriggerObject();	
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
