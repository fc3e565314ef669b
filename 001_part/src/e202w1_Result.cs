/*
 * Collects success and fail reports and plays one matching action shortly after. Other code calls
 * SetSuccessResult or SetFailResult; Update starts a SetResult coroutine every frame, which waits
 * 0.1 seconds once a report exists, then fires success_Action if any success arrived, otherwise
 * fail_Action, and resets.
 */
using System.Collections;

[System.Serializable]
public class e202w1_Result : UnityEngine.MonoBehaviour {
	
	

	public UnityEngine.GameObject success_Action;
	public UnityEngine.GameObject fail_Action;

	private bool bSuccess;
	private bool bFail;
	private int iCounter;
	
	public e202w1_Result()
	{
	}

	public virtual void Start()
	{
		Reset();
	}

	public virtual void Update()
	{
		StartCoroutine(SetResult());
	}

	public virtual void SetSuccessResult()
	{
		bSuccess = true;
		iCounter++;
	}

	public virtual void SetFailResult()
	{
		bFail = true;
		iCounter++;
	}

	public virtual IEnumerator SetResult()
	{
		if(iCounter >= 1)
		{
			yield return new UnityEngine.WaitForSeconds(0.1f);
			// Coroutines started in the other frames of the wait find the flags already reset and
			// do nothing, so one burst of reports plays one action.
			if(bSuccess)
			{				
				success_Action.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
				this.Reset();
			}
			else if(!bSuccess && bFail)
			{				
				fail_Action.SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
				this.Reset();
			}
		}
	}

	public virtual void Reset()
	{
		bSuccess = false;
		bFail = false;
		iCounter = 0;
	}

	public virtual void Main()
	{
	}
}
