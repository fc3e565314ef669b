/*
 * A find-the-parent game with penguins. At Start the penguins are shuffled onto spawn points.
 * Touching the father or the mother penguin plays a success sound, disables that penguin's
 * collider so it cannot be counted again, shows its success action and counts one success.
 * Touching a basic penguin plays the fail sound and flaps its wings. Every touch schedules End one
 * second later, and End closes the game once both parents are found.
 */
using UnityEngine;

[System.Serializable]
public class GameController_235C3_02 : MonoBehaviour
{
	
	public Touch_Controller touchController;
	public WaitingMessage waitingMessageObject;
	public GameObject[] penguin; 
	public Transform[] penguinPoint; 
	public GameObject[] successAction; 
	public GameObject soundSuccess; 
	public GameObject soundFail; 
	public GameObject dialogEnd; 
	
	private int _successCount; 
	private int _completeCount; 
	private GameObject hitObject; 
	
	public GameController_235C3_02()
	{
		// Number of successes End requires: one for each parent.
		_completeCount = 2; 		
	}
	
	
	// Use this for initialization
	virtual public void Start ()
	{
		PenguinSetPosition(); 
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	
	}
	
	virtual public void HitObject(Transform t)
	{
		waitingMessageObject.WaitingStop();
		if (t.transform.gameObject)
		{
			string name = t.transform.gameObject.name.ToString(); 
			if (name == "npc_father_penguin")
			{
				hitObject = t.transform.gameObject; 
				soundSuccess.SetActive(true);
				(hitObject.GetComponent(typeof(Penguin_235C3_02)) as Penguin_235C3_02).SetCollider(false);
				successAction[0].SetActive(true);
				_successCount++; 
				
			}
			else if (name == "npc_mother_penguin")
			{
				soundSuccess.SetActive(true);
				hitObject = t.transform.gameObject; 
				(hitObject.GetComponent(typeof(Penguin_235C3_02)) as Penguin_235C3_02).SetCollider(false);
				successAction[1].SetActive(true);
				_successCount++; 
			}
			else if (name == "npc_basic_penguin")
			{
				soundFail.SetActive(true);
				hitObject = t.transform.gameObject; 
				(hitObject.GetComponent(typeof(Penguin_235C3_02)) as Penguin_235C3_02).AniWing();
			}
		}
		// Scheduled on every touch, including touches on non-penguins, so End checks the count
		// once per touch.
		Invoke("End", 1);
	}
	
	virtual public void NULLHitObject ()
	{
	
	}
	
	virtual public void DragObject (Transform t)
	{
	
	}
	
	virtual public void ActionObject (Transform t)
	{
		if (hitObject)	
			hitObject = null; 
		
		waitingMessageObject.WaitingStart();
	}
	
	/// <summary>
	/// Penguin i goes to the shuffled point order[i]. penguin must have at least as many entries as
	/// penguinPoint.
	/// </summary>
	virtual public void PenguinSetPosition ()
	{
		int i = 0; 
		int n; 
		
		int []order = new int[penguinPoint.Length]; 
		order = Shuffle(penguinPoint.Length);
		
		// Since order is a permutation, each point gets exactly one penguin. The point records its
		// penguin, and the penguin moves to the point and copies its exit path.
		for (i = 0; i < order.Length; i++)
		{
			n = order[i]; 
			(penguinPoint[n].GetComponent(typeof(Point_235C3_02)) as Point_235C3_02).SetPenguin(penguin[i].gameObject);
			(penguin[i].GetComponent(typeof(Penguin_235C3_02)) as Penguin_235C3_02).SetPoint(penguinPoint[n].transform);
		}
	}
	
	/// <summary>
	/// Same swap shuffle as GameController_235C3_01.Shuffle, returning a permutation of 0..size-1.
	/// </summary>
	virtual public int [] Shuffle (int size)
	{
		int[] toggle = new int[size];
		int j = 0; 
		int h = 0; 
		int tmp = 0; 
		
		for(h = 0; h < size; h++)
		{
			toggle[h] = h;
		}
		
		for(h = 0; h < toggle.Length; h++)
		{
			j = Random.Range(0,h+1);
			tmp = toggle[j];
			toggle[j] = toggle[h];
			toggle[h] = tmp;
		}
		
		return toggle;
	}
	
	/// <summary>
	/// For example, after the father is touched the count is 1 and nothing happens; after the
	/// mother it is 2, so touch is disabled and the end dialog appears.
	/// </summary>
	virtual public void End()
	{
		if (_successCount >= _completeCount)	
		{
			touchController.Disable_Touch();
			waitingMessageObject.WaitingStop();
			dialogEnd.SetActive(true);
		}
	}
	
	virtual public void Main ()
	{
		
	}
}
