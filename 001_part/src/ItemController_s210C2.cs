/*
 * Spawns candy, combo and crow objects at startPoint and sends each one MoveOn, which in
 * MoveObject_s210C2 slides it left every frame. CreateCandy makes the candy clones, and they are
 * then launched one per second. Crows launch on a random 2.5 to 4.5 second timer outside combo
 * mode. Combo mode launches three shuffled combo clones, three seconds apart.
 */
using UnityEngine;

public class ItemController_s210C2 : MonoBehaviour
{
	public GameController_s210C2 gameController;
	public GameObject[] candy;
	public GameObject[] combo;
	public GameObject crow;
	public Transform startPoint;
	/// <summary>
	/// Float Random.Range includes both ends, so candies and crows get a Y in [-17.5, -16].
	/// </summary>
	float _MAX = -16.0f, _MIN = -17.5f;
	int _COMBOCOUNT = 3;
	/// <summary>
	/// Fixed sizes: candy may hold at most eight prefabs, and CreateCandy must run before any
	/// launch.
	/// </summary>
	GameObject[] createCandyClone = new GameObject[8];
	GameObject[] createComboClone = new GameObject[3];
	GameObject createCrowClone;
	int moveCandyCount, moveComboCount;
	bool isComboMoce;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void CreateCandy ()
	{
		int idx = 0;
		for (idx=0; idx<candy.Length; idx++) {
			createCandyClone [idx] = Instantiate (candy [idx], candy [idx].transform.position, candy [idx].transform.rotation) as GameObject;
			createCandyClone [idx].SetActive (true);			
		}
	}
	
	public void StartInvokeOrderMoveCandyRepeat ()
	{
		Invoke ("OrderMoveCandyRepeat", 1);
		Invoke ("CreateAndMoveCrow", Random.Range (2.5f, 4.5f));
	}
	
	public void OrderMoveCandyRepeat ()
	{
		// Post-increment launches index 0 first; with eight candies, the eighth call leaves the
		// count at 8, which ends the chain and resets the count.
		MoveCandy (createCandyClone [moveCandyCount++]);
		if (moveCandyCount >= candy.Length) {
			CancelInvoke ("OrderMoveCandyRepeat");
			moveCandyCount = 0;
		} else
			Invoke ("OrderMoveCandyRepeat", 1);		
	}
	
	public void MoveCandy (GameObject target)
	{
		target.transform.position = startPoint.position;
		float randomY = Random.Range (_MIN, _MAX);
		target.transform.position = new Vector3 (target.transform.position.x, randomY, target.transform.position.z);
		target.SendMessage ("MoveOn");
	}
	
	public void CreateCombo ()
	{
		int i = 0;
		int[] shuffleCombo = new int[combo.Length];
		// Shuffled indices make the three combos distinct picks, so combo needs at least three
		// prefabs.
		shuffleCombo = Shuffle (combo.Length);
		for (i=0; i<_COMBOCOUNT; i++) {
			createComboClone [i] = Instantiate (combo [shuffleCombo [i]], startPoint.transform.position, combo [shuffleCombo [i]].transform.rotation) as GameObject;
			createComboClone [i].SetActive (true);
		}
	}
	
	public void StartInvokeComboMode ()
	{
		isComboMoce = true;
		MoveComboRepeat ();
	}
	
	public void MoveComboRepeat ()
	{
		MoveCombo (createComboClone [moveComboCount++]);
		if (moveComboCount >= _COMBOCOUNT) {
			CancelInvoke ("MoveComboRepeat");
			moveComboCount = 0;
			// EndCombo returns control three seconds after the last launch, well before the clones
			// are destroyed at eight seconds.
			Invoke ("DestroyComboParent", 8.0f);
			Invoke ("EndCombo", 3.0f);
		} else
			Invoke ("MoveComboRepeat", 3);		
	}
	
	public void MoveCombo (GameObject target)
	{
		target.transform.position = startPoint.position;
		target.SendMessage ("MoveOn");
	}
	
	public void EndCombo ()
	{
		isComboMoce = false;
		gameController.StartGame ();
	}
	
	public void DestroyComboParent ()
	{
		// Instantiated objects get "(Clone)" appended to their names; Find returns one match, so
		// each name loses at most one clone per call.
		if (GameObject.Find ("Combo01(Clone)"))
			Destroy (GameObject.Find ("Combo01(Clone)").gameObject);
		if (GameObject.Find ("Combo02(Clone)"))
			Destroy (GameObject.Find ("Combo02(Clone)").gameObject);
		if (GameObject.Find ("Combo03(Clone)"))
			Destroy (GameObject.Find ("Combo03(Clone)").gameObject);
		if (GameObject.Find ("Combo04(Clone)"))
			Destroy (GameObject.Find ("Combo04(Clone)").gameObject);
		if (GameObject.Find ("Combo05(Clone)"))
			Destroy (GameObject.Find ("Combo05(Clone)").gameObject);		
	}
	
	public int[] Shuffle (int size)
	{
		int[] arrNum = new int[size];
		int target;
		int dummy;
		
		int i;
		for (i=0; i<size; i++)
			arrNum [i] = i;
		
		// For size 3, picks 0, 0, 1 turn [0,1,2] into [0,1,2], then [1,0,2], then [1,2,0].
		for (i=0; i<arrNum.Length; i++) {
			// The upper bound of the int Range is exclusive, so i + 1 lets i swap with itself.
			target = Random.Range (0, i+1);
			dummy = arrNum [target];
			arrNum [target] = arrNum [i];
			arrNum [i] = dummy;
		}
		return arrNum;
	}
	
	/// <summary>
	/// During combo mode the chain stops and any pending call is cancelled; EndCombo does not
	/// restart it.
	/// </summary>
	void CreateAndMoveCrow()
	{
		if(!isComboMoce)
		{
			createCrowClone = Instantiate (crow, startPoint.transform.position, crow.transform.rotation) as GameObject;
			createCrowClone.transform.position = startPoint.position;
			float randomY = Random.Range (_MIN, _MAX);
			createCrowClone.transform.position = new Vector3 (createCrowClone.transform.position.x, randomY, createCrowClone.transform.position.z);
			createCrowClone.SetActive (true);
			createCrowClone.SendMessage ("MoveOn");
			
			Invoke ("CreateAndMoveCrow", Random.Range (2.5f, 4.5f));
		}
		else if(IsInvoking("CreateAndMoveCrow"))
			CancelInvoke ("CreateAndMoveCrow");
	}
}
