/*
 * Sways obj_Target about its y axis in short bursts, driven by the TimeCheck coroutine that
 * OnEnable restarts. TimeCheck waits startDelayTime once, then every speed seconds calls
 * UpdateMotion for one rotation step. Update does no counting of its own; it stops the coroutine
 * once totalcheckCount, which drops by one per step, reaches zero.
 */
using System.Collections;

public class CameraShake_ep115_c1 : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject obj_Target;

	private int count;

	public float speed;

	public float rotation;

	public float delayTime;

	public float startDelayTime;

	public int totalCount;

	public int totalcheckCount;

	private bool bDelayTime;

	private bool bSpeedCheck;

	public bool bStartAction;

	public bool isAlreadyDone;

	public CameraShake_ep115_c1()
	{
		this.speed = 0.05f;
		this.rotation = 0.3f;
		this.delayTime = 1f;
		this.totalCount = 3;
		this.totalcheckCount = 6;
		this.bDelayTime = true;
	}

	private void OnEnable()
	{
		this.bStartAction = true;
		this.bDelayTime = true;
		this.bSpeedCheck = false;
		this.count = 0;
		this.isAlreadyDone = false;
		// On the first enable this runs before Start, which then overwrites the value using the
		// doubled totalCount.
		this.totalcheckCount = this.totalCount + 1;
		this.StopCoroutine("TimeCheck");
		this.StartCoroutine("TimeCheck");
	}

	private void OnDisable()
	{
		UnityEngine.Debug.Log("OnDisable");
		this.StopCoroutine("TimeCheck");
	}

	private void Start()
	{
		this.StopCoroutine("TimeCheck");
		// Each back-and-forth is two steps, so with the default 3 a burst is 6 steps and a closing
		// one. Start runs only once, so the doubling is not repeated.
		this.totalCount *= 2;
		this.totalcheckCount = this.totalCount + 1;
	}

	private void Update()
	{
		if (this.isAlreadyDone)
		{
			return;
		}
		// After totalcheckCount steps (7 by default) the coroutine stops. Enabling again restarts
		// it.
		if (this.totalcheckCount <= 0)
		{
			this.totalcheckCount = 0;
			this.isAlreadyDone = true;
			this.OnDisable();
		}
	}

	/// <summary>
	/// With totalCount 6 and rotation 0.3, the net angle runs -0.3, +0.3, -0.3, +0.3, -0.3, +0.3,
	/// -0.3. The closing step then adds 0.3, so the target ends where it began.
	/// </summary>
	private void UpdateMotion()
	{
		if (this.bSpeedCheck)
		{
			if (!this.bDelayTime)
			{
				if (this.count == 0)
				{
					this.obj_Target.transform.Rotate(0f, -this.rotation, 0f);
				}
				else
				{
					if (this.count % 2 == 0)
					{
						this.obj_Target.transform.Rotate(0f, -this.rotation * 2f, 0f);
					}
					else
					{
						this.obj_Target.transform.Rotate(0f, this.rotation * 2f, 0f);
					}
				}
				if (this.totalCount <= this.count)
				{
					this.obj_Target.transform.Rotate(0f, this.rotation, 0f);
					// Set to -1 so the increment below restarts the burst at count 0.
					this.count = -1;
					this.bDelayTime = true;
				}
				this.totalcheckCount--;
				this.count++;
			}
		}
	}

	private System.Collections.IEnumerator TimeCheck()
	{
		while (true)
		{
			if (this.bStartAction)
			{
				yield return new UnityEngine.WaitForSeconds(this.startDelayTime);
				this.bStartAction = false;
			}
			else
			{
				if (!this.bDelayTime)
				{
					yield return new UnityEngine.WaitForSeconds(this.speed);
					this.bSpeedCheck = true;
					this.UpdateMotion();
				}
				else
				{
					if (this.isAlreadyDone)
					{
						yield return new UnityEngine.WaitForSeconds(this.delayTime);
						this.isAlreadyDone = false;
					}
					// Clearing bDelayTime lets the next pass of the loop start stepping. The
					// delayTime wait above happens only while isAlreadyDone is set.
					this.bDelayTime = false;
				}
			}
			yield return 0;
		}
	}
}
