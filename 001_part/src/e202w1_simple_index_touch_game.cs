/// <summary>
/// Counts clicks or taps on one chosen object and plays the next success action in order each time
/// it is hit.
/// </summary>
[System.Serializable]
public class e202w1_simple_index_touch_game : UnityEngine.MonoBehaviour {
	
	

	public UnityEngine.Camera cam;
	public UnityEngine.GameObject checkItem;
	public UnityEngine.GameObject[] successActionItem;
	private UnityEngine.Ray ray;
	private UnityEngine.RaycastHit hit;
	private int index;
	
	public e202w1_simple_index_touch_game()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// On iOS and Android a tap counts when the first touch ends or is cancelled, using a
		// 100-unit ray; elsewhere a left mouse press counts, using a 1000-unit ray.
		if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			if(UnityEngine.Input.touchCount > 0)
			{
				if(UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Ended || UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Canceled)
				{
					ray = cam.ScreenPointToRay(new UnityEngine.Vector3(UnityEngine.Input.touches[0].position[0],UnityEngine.Input.touches[0].position[1],0));
					if(UnityEngine.Physics.Raycast(ray,out hit,100))
					{
						// Input while paused (time scale 0) is ignored.
						if(UnityEngine.Time.timeScale == 0)return;
						CheckProcess(hit);
					}
				}
			}
		}
		else if(UnityEngine.Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if(UnityEngine.Physics.Raycast(ray,out hit,1000))
			{
				if(UnityEngine.Time.timeScale == 0)return;
				CheckProcess(hit);
			}
		}
	}

	public virtual void CheckProcess(UnityEngine.RaycastHit hit)
	{
		// Hits on any object other than checkItem are ignored.
		if(hit.transform.gameObject == checkItem)
		{
			// index starts at 0, so the first hit triggers successActionItem[0], the second
			// successActionItem[1], and so on.
			successActionItem[index].SendMessage("ActionStart", UnityEngine.SendMessageOptions.DontRequireReceiver);
			index++;
		}
	}

	public virtual void Main()
	{
	}
}
