/*
 * A stacking puzzle where the player lifts one of four named shapes, drags it toward a drop zone
 * and releases it to place it on the next of three stack slots. HitObject selects and lifts the
 * touched shape, DragObject switches the current guide marker between steady and flickering as the
 * shape enters or leaves the zone, and ActionObject either places the shape or sends it home.
 * HitObject must run first, because DragObject and ActionObject only act while hitObject is set.
 * Half a second after a placement, isSuccess checks which names fill the slots. It then advances
 * the stage, or drops the failed pieces by spawning falling copies and snapping the real ones
 * back. SetGuidePlan runs last to point the guide at the current slot.
 */
using UnityEngine;

[System.Serializable]
public class GameController_235C3_01 : MonoBehaviour
{
	
	public Touch_Controller_235C3_01 touchController;
	public WaitingMessage waitingMessageObject;
	/// <summary>
	/// Indexed by _successCount, so it needs one placement point for each of the three slots.
	/// </summary>
	public Transform[] stagePoint;
	/// <summary>
	/// Center of the drop zone; a shape counts as inside when its distance to this point is at most
	/// _successDistance.
	/// </summary>
	public Transform isSuccessDistancePoint;
	public GameObject dialogSuccess;
	public GameObject soundSuccess;
	/// <summary>
	/// Index 0 is shown when a stack rule fails in isSuccess; index 1 is shown when a shape is
	/// released outside the zone.
	/// </summary>
	public GameObject[] dialogFail;
	public GameObject[] @object; 
	public Transform[] position; 
	/// <summary>
	/// Indexed by stack slot in DropObject(int), so it needs an entry for every slot that can hold
	/// a fallen cylinder.
	/// </summary>
	public GameObject[] dropFallenCylinder;
	/// <summary>
	/// Indexed by stack slot in DropObject(int), like dropFallenCylinder.
	/// </summary>
	public GameObject[] dropCircle;
	public GameObject dropCube;
	public GameObject dropCylinder;
	public GameObject babyPenguin; 
	/// <summary>
	/// Indexed by _successCount in DragObject and matched by GetID in SetGuidePlan.
	/// </summary>
	public GameObject[] guidePlan;
	public float _successDistance;
	/// <summary>
	/// Next free stack slot, from 0 to 2; it reaches 3 only when the stack is complete.
	/// </summary>
	private int _successCount; 
	private int _completeCount; 
	private GameObject hitObject;
	/// <summary>
	/// Parallel to successObjectName: slot i holds the shape placed on stack slot i and its name at
	/// placement time.
	/// </summary>
	private GameObject[] successObject;
	private string[] successObjectName;
	private bool setOnGuide; 
		
	public GameController_235C3_01()
	{
		// Both slot arrays below are sized from this count of 3, so changing it resizes them as
		// well.
		_completeCount = 3; 
		successObject = new GameObject[_completeCount]; 
		successObjectName = new string[_completeCount]; 
	}
	
	
	// Use this for initialization
	virtual public void Start ()
	{
		
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	
	}
	
	/// <summary>
	/// Only the names circle, cube, cylinder and fallenCylinder are selectable; any other touch
	/// leaves hitObject as it was and raises nothing.
	/// </summary>
	virtual public void HitObject (Transform t)
	{
		waitingMessageObject.WaitingStop();
		if (t.transform.gameObject)
		{
			string name = t.transform.gameObject.name.ToString();
			if (name == "circle" || name == "cube" || name == "cylinder" || name == "fallenCylinder")
			{
				hitObject = t.transform.gameObject; 
				(hitObject.GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).CoreUp();
			}
		}
		
	}
	
	virtual public void NULLHitObject ()
	{
	
	}
	
	/// <summary>
	/// setOnGuide makes each switch happen once per crossing of the zone edge, not on every drag
	/// call. For example, with _successDistance 1, a distance of 0.8 turns the guide on, and moving
	/// back out to 1.2 starts it flickering again.
	/// </summary>
	virtual public void DragObject (Transform t)
	{
		if (hitObject)
		{	
			if ((!setOnGuide) && Vector3.Distance(hitObject.transform.position, isSuccessDistancePoint.transform.position) <= _successDistance)
			{
				(guidePlan[_successCount].GetComponent(typeof(GuidePlan_235C3_01)) as GuidePlan_235C3_01).On();
				setOnGuide = true; 
			}
			else if ((setOnGuide) && Vector3.Distance(hitObject.transform.position, isSuccessDistancePoint.transform.position) > _successDistance)
			{
				(guidePlan[_successCount].GetComponent(typeof(GuidePlan_235C3_01)) as GuidePlan_235C3_01).FlickerOn();
				setOnGuide = false; 
			}
		}	
	}
	
	virtual public void ActionObject (Transform t)
	{
		
		if (hitObject)
		{
			// While an isSuccess call is still pending, _successCount has not moved yet, so any
			// further release takes the else branch instead of overwriting the same slot.
			if (!IsInvoking("isSuccess") && Vector3.Distance(hitObject.transform.position, isSuccessDistancePoint.transform.position) <= _successDistance)
			{
				successObject[_successCount] = hitObject.gameObject; 
				(hitObject.GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).GotoTargetPosition(stagePoint[_successCount].transform.position);
				successObjectName[_successCount] = hitObject.transform.name.ToString();
				// The stack rules run 0.5 s later, after the short move tween started by
				// GotoTargetPosition.
				Invoke("isSuccess", 0.5f);
			}
			else 
			{
				dialogFail[1].SetActive(true);
				(hitObject.GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).CoreDown();
				(hitObject.GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).GotoBasePosition();
			}
		
			// Clearing the selection makes later drags and releases do nothing until the next
			// HitObject.
			hitObject = null; 
		}
		waitingMessageObject.WaitingStart();
	}
	
	/// <summary>
	/// Applies the stack rules by slot. Slot 0 accepts any shape. In slot 1, if slot 0 holds a
	/// circle or a fallen cylinder, both pieces fall and play restarts at slot 0; otherwise a
	/// circle or fallen cylinder placed in slot 1 falls alone and slot 1 stays open. Slot 2 rejects
	/// the same two shapes; any other shape completes the stack and shows the baby penguin. For
	/// example, cube then circle drops only the circle, while circle then cube drops both.
	/// </summary>
	virtual public void isSuccess ()
	{
		switch (_successCount)
		{
		case 0 : 
			_successCount++; 
			dialogSuccess.SetActive(true);
			soundSuccess.SetActive(true);
		break; 
		case 1 : 
			if ((successObjectName[0].ToString() == "circle") || 
				(successObjectName[0].ToString() == "fallenCylinder"))
			{
				dialogFail[0].SetActive(true);
				
				// DropObject(int) reads successObjectName, so every spawn has to happen before the
				// names are cleared below.
				DropObject(0); //掉落之前成功的物件
				(successObject[0].GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).DropObject();
				
				DropObject(1); //掉落最後一個。 
				(successObject[1].GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).DropObject();
			
				ResetSuccessObject(); //重置成功清單
				ResetSuccessObjectName(); //重置成功清單
				_successCount = 0; 
			}
			else if ((
				(successObjectName[1].ToString() == "circle") || 
				(successObjectName[1].ToString() == "fallenCylinder")))
			{
				dialogFail[0].SetActive(true);
				
				DropObject(1); //掉落
				(successObject[1].GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).DropObject();
				successObject[1] = null; 
				successObjectName[1] = null; 
				
				_successCount = 1; 
			}
			 else
			{
				_successCount++; 
				dialogSuccess.SetActive(true);
				soundSuccess.SetActive(true);
			}
		break; 
		case 2 : 
			if ((
				(successObjectName[2].ToString() == "circle") || 
				(successObjectName[2].ToString() == "fallenCylinder")))
			{
				dialogFail[0].SetActive(true);
				
				DropObject(2); //掉落
				(successObject[2].GetComponent(typeof(Object_235C3_01)) as Object_235C3_01).DropObject();
				successObject[2] = null; 
				successObjectName[2] = null; 
				
				_successCount = 2; 
			}
			else
			{
				_successCount++; 
				dialogSuccess.SetActive(true);
				soundSuccess.SetActive(true);
				// ActionObject restarted the waiting message just before, so it is stopped here
				// once the stack is complete.
				waitingMessageObject.WaitingStop();
				babyPenguin.SetActive(true);
			}
		break; 
		}
		SetGuidePlan();
	}
	
	/// <summary>
	/// Makes the guide whose id equals _successCount flicker and turns every other guide off.
	/// </summary>
	virtual public void SetGuidePlan ()
	{
		foreach (GameObject ui in guidePlan)
		{
			if ((ui.GetComponent(typeof(GuidePlan_235C3_01)) as GuidePlan_235C3_01).GetID() == _successCount)
				(ui.GetComponent(typeof(GuidePlan_235C3_01)) as GuidePlan_235C3_01).FlickerOn();
			else 
				(ui.GetComponent(typeof(GuidePlan_235C3_01)) as GuidePlan_235C3_01).Off();
		}
	}
	
	
	/// <summary>
	/// Spawns a falling copy of the shape stored in slot i. Circles and fallen cylinders use a
	/// prefab for each slot, while cubes and cylinders share one prefab. The y rotation of 13
	/// matches the rotation that GotoTargetPosition gives placed shapes.
	/// </summary>
	virtual public void DropObject (int i)
	{
		GameObject go = null; 
		switch (successObjectName[i].ToString())
		{
		case "circle" : 
			go = Instantiate(dropCircle[i].gameObject, dropCircle[i].transform.position, Quaternion.Euler(new Vector3(0, 13, 0))) as GameObject; 
		break; 
		case "fallenCylinder" : 
			go = Instantiate(dropFallenCylinder[i].gameObject, dropFallenCylinder[i].transform.position, Quaternion.Euler(new Vector3(0, 13, 0))) as GameObject; 
		break; 
		case "cube" : 
			go = Instantiate(dropCube.gameObject, dropCube.transform.position, Quaternion.Euler(new Vector3(0, 13, 0))) as GameObject; 
		break; 
		case "cylinder" : 
			go = Instantiate(dropCylinder.gameObject, dropCylinder.transform.position, Quaternion.Euler(new Vector3(270, 13, 0))) as GameObject; 
		break; 
		}
		go.SetActive(true);
	}
	
	virtual public void ResetSuccessObject ()
	{
		// Clears every slot up to _completeCount, leaving all of them null.
		int i = 0; 
		for (i = 0; i < _completeCount ; i++)
		{
			successObject[i] = null; 
		}
	}
	
	virtual public void ResetSuccessObjectName ()
	{
		// Clears every name slot up to _completeCount, leaving all of them null.
		int i = 0; 
		for (i = 0; i < _completeCount ; i++)
		{
			successObjectName[i] = null; 
		}
	}
	
	/// <summary>
	/// Random.Range(0, h + 1) with ints excludes h + 1, so an item may stay at its own index.
	/// </summary>
	virtual public int[] Shuffle (int size)
	{
		// Each step h swaps index h with a random index in 0..h, so the result is a permutation of
		// 0..size-1; size 0 returns an empty array. For example, with size 3, j=0 at h=1 gives
		// [1,0,2], and then j=1 at h=2 gives [1,2,0].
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
	
	virtual public void Main ()
	{
		
	}
}
