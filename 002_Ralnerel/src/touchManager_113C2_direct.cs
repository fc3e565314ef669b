/// <summary>
/// Runs a direct-pick round. Start plays the start action and makes every candidate twinkle, and
/// while bStart is set each click is raycast against allObj. Any candidate hit stops all twinkling
/// and gets its own ActionStart. The right one then loses its collider and plays PlayDisable and
/// the success action; any other plays the fail action. Both cases block input, and ClickEnable
/// restores input and twinkling.
/// </summary>
public class touchManager_113C2_direct : UnityEngine.MonoBehaviour
{
	private UnityEngine.Ray ray;

	private UnityEngine.RaycastHit hit;

	public UnityEngine.Camera cam;

	public bool bStart;

	public UnityEngine.GameObject[] allObj;

	public UnityEngine.GameObject rightObj;

	public UnityEngine.GameObject startAcion;

	public UnityEngine.GameObject successAcion;

	public UnityEngine.GameObject failAcion;

	public UnityEngine.AudioSource clickSE;

	public touchManager_113C2_direct()
	{
	}

	private void Start()
	{
		this.startAcion.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
		int i = 0;
		while (i < this.allObj.Length)
		{
			this.allObj[i].SendMessage("TwinkleStart", UnityEngine.SendMessageOptions.RequireReceiver);
			i++;
		}
	}

	private void Update()
	{
		// Negated switch: the default (false) case means bStart is true, so clicks are checked
		// only then.
		switch (!this.bStart)
		{
			case default(bool):
			{
				this.ClickCheck();
				break;
			}
			case (true):
			{
				break;
			}
		}
	}

	private void ClickCheck()
	{
		switch (UnityEngine.Input.GetMouseButtonDown(0))
		{
			case default(bool):
			{
				return;
			}
			case (true):
			{
				this.ray = this.cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
				switch (UnityEngine.Physics.Raycast(this.ray, out this.hit, 100f))
				{
					case default(bool):
					{
						return;
					}
					case (true):
					{
						break;
					}
				}
				break;
			}
		}
		// Only reached with a fresh hit, since every other path above returns.
		int i = 0;
		while (i < this.allObj.Length)
		{
			// A hit on an object outside allObj changes nothing, and input stays on.
			switch (this.hit.transform.gameObject == this.allObj[i])
			{
				case default(bool):
				{
					break;
				}
				case (true):
				{
					int j = 0;
					while (j < this.allObj.Length)
					{
						this.allObj[j].SendMessage("TwinkleStop", UnityEngine.SendMessageOptions.RequireReceiver);
						j++;
					}
					this.clickSE.Play();
					this.hit.transform.gameObject.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
					switch (this.hit.transform.gameObject == this.rightObj)
					{
						case default(bool):
						{
							this.bStart = false;
							this.failAcion.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
							break;
						}
						case (true):
						{
							this.bStart = false;
							// Disabling the collider keeps the right object from being picked
							// again once input returns.
							this.hit.transform.gameObject.collider.enabled = false;
							this.hit.transform.gameObject.SendMessage("PlayDisable", UnityEngine.SendMessageOptions.RequireReceiver);
							this.successAcion.SendMessage("ActionStart", UnityEngine.SendMessageOptions.RequireReceiver);
							break;
						}
					}
					break;
				}
			}
			i++;
		}
	}

	private void ClickEnable()
	{
		this.bStart = true;
		int i = 0;
		while (i < this.allObj.Length)
		{
			this.allObj[i].SendMessage("TwinkleStart", UnityEngine.SendMessageOptions.RequireReceiver);
			i++;
		}
	}
}
