/*
 * Builds each question. Start shuffles the order of the good animals. CreateQuestion(i) places the
 * good animal at position i of that order in a random land or sky slot, then fills up to three
 * slots with random bad animals in free slots of the matching kind. Placed slots are recorded in
 * topfullSlot, which OutAnimal, ClearSlot and HiddinBadAnimalSlot walk later. The good slot's ID
 * goes to the game controller so it can open the matching zoom camera.
 */
using UnityEngine;

[System.Serializable]
public class Question_lv1_Review_4th_C1 : MonoBehaviour
{
	public GameObject gameController;
	public GameObject[] goodAnimals;
	public GameObject[] badAnimals;
	public Transform[] landSlot;
	public Transform[] skySlot;
	public GameObject[] questionDialog;
	public Transform[] topfullSlot;
	public int _QUESTIONCOUNT = 3;
	public int[] questionArray;
	/// <summary>
	/// Sizes questionArray from the field initializer; Start then replaces it with a shuffled array
	/// of _QUESTIONCOUNT entries.
	/// </summary>
	public Question_lv1_Review_4th_C1()
	{
		questionArray = new int[_QUESTIONCOUNT];
	}

	public virtual void Start()
	{
		questionArray = Shuffle(_QUESTIONCOUNT);
	}

	public virtual void Update()
	{
	}

	public virtual void CreateQuestion( int i )
	{
		// Maps the question number i through the shuffled array to an animal index, which also
		// selects the dialog. This needs i below _QUESTIONCOUNT, and goodAnimals and
		// questionDialog need at least that many entries.
		int animalIndex = questionArray[i];
		int slotIndex = 0;
		int slotCount = 0;
		bool isPlaced = false;
		questionDialog[animalIndex].SetActive(true);
		if( ((Animal_lv1_Review_4th_C1)goodAnimals[animalIndex].GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsOnTheGround() )
		{
			// The good animal can take any slot of its kind without a full check; the ClearSlot
			// call before each question is what frees the slots.
			slotIndex = Random.Range(0,landSlot.Length);
			landSlot[slotIndex].SendMessage("Registration", goodAnimals[animalIndex].transform.gameObject, SendMessageOptions.DontRequireReceiver);
			goodAnimals[animalIndex].transform.gameObject.SendMessage("SetSlot", landSlot[slotIndex].transform);
			topfullSlot[slotCount++] = landSlot[slotIndex].transform;
			gameController.SendMessage("SetGoodSlotNumber", ((Slot_lv1_Review_4th_C1)landSlot[slotIndex].GetComponent(typeof(Slot_lv1_Review_4th_C1))).GetID(), SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			slotIndex = Random.Range(0,skySlot.Length);
			skySlot[slotIndex].SendMessage("Registration", goodAnimals[animalIndex].transform.gameObject);
			goodAnimals[animalIndex].transform.gameObject.SendMessage("SetSlot", skySlot[slotIndex].transform);
			topfullSlot[slotCount++] = skySlot[slotIndex].transform;
			gameController.SendMessage("SetGoodSlotNumber", ((Slot_lv1_Review_4th_C1)skySlot[slotIndex].GetComponent(typeof(Slot_lv1_Review_4th_C1))).GetID(), SendMessageOptions.DontRequireReceiver);
		}
		// Three is fixed here, so topfullSlot needs at least three entries. The loop advances only
		// when it draws a bad animal that is not yet selected, and each placed animal is marked
		// selected. The loop therefore needs enough unselected bad animals and free slots to
		// finish.
		while( slotCount < 3 )
		{
			animalIndex = Random.Range(0,badAnimals.Length);
			if( !((Animal_lv1_Review_4th_C1)badAnimals[animalIndex].GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsSelectedObject() )
			if( ((Animal_lv1_Review_4th_C1)badAnimals[animalIndex].GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsOnTheGround() )
			{
				isPlaced = false;
				// Retries random land slots until one is not marked full; Registration then marks
				// it full, so two bad animals never share a slot.
				while( !isPlaced )
				{
					slotIndex = Random.Range(0,landSlot.Length);
					if( !((Slot_lv1_Review_4th_C1)landSlot[slotIndex].gameObject.GetComponent(typeof(Slot_lv1_Review_4th_C1))).GetIsTopFullSlot() )
					{
						landSlot[slotIndex].SendMessage("Registration", badAnimals[animalIndex].transform.gameObject, SendMessageOptions.DontRequireReceiver);
						badAnimals[animalIndex].transform.gameObject.SendMessage("SetSlot", landSlot[slotIndex].transform, SendMessageOptions.DontRequireReceiver);
						badAnimals[animalIndex].transform.gameObject.SendMessage("SetIsSelectedObject", true, SendMessageOptions.DontRequireReceiver);
						topfullSlot[slotCount++] = landSlot[slotIndex].transform;
						isPlaced = true;
					}
				}
			}
			else
			{
				isPlaced = false;
				// Works the same way as the land search, over sky slots.
				while( !isPlaced )
				{
					slotIndex = Random.Range(0,skySlot.Length);
					if( !((Slot_lv1_Review_4th_C1)skySlot[slotIndex].gameObject.GetComponent(typeof(Slot_lv1_Review_4th_C1))).GetIsTopFullSlot() )
					{
						skySlot[slotIndex].SendMessage("Registration", badAnimals[animalIndex].transform.gameObject, SendMessageOptions.DontRequireReceiver);
						badAnimals[animalIndex].transform.gameObject.SendMessage("SetSlot", skySlot[slotIndex].transform, SendMessageOptions.DontRequireReceiver);
						badAnimals[animalIndex].transform.gameObject.SendMessage("SetIsSelectedObject", true, SendMessageOptions.DontRequireReceiver);
						topfullSlot[slotCount++] = skySlot[slotIndex].transform;
						isPlaced = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sends "OutAnimal" only to the slot of the first found animal in topfullSlot. Each recorded
	/// slot must hold an animal that has the animal component.
	/// </summary>
	public virtual void OutAnimal( string s )
	{
		GameObject _targetAnimal = null;
		for( int i = 0 ; i < topfullSlot.Length ; i++ )
		{
			_targetAnimal = ((Slot_lv1_Review_4th_C1)topfullSlot[i].GetComponent(typeof(Slot_lv1_Review_4th_C1))).GetMyAnimal();
			if( ((Animal_lv1_Review_4th_C1)_targetAnimal.GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsFindAnimal() )
			{
				topfullSlot[i].gameObject.SendMessage( "OutAnimal", SendMessageOptions.DontRequireReceiver );
				break;
			}
		}
	}

	/// <summary>
	/// HiddenAnimal with "clear" resets each animal to its default position and frees its slot; the
	/// extra "Clear" message repeats that last step.
	/// </summary>
	public virtual void ClearSlot()
	{
		for( int i = 0 ; i < topfullSlot.Length ; i++ )
		{
			topfullSlot[i].gameObject.SendMessage( "HiddenAnimal", "clear", SendMessageOptions.DontRequireReceiver );
			topfullSlot[i].gameObject.SendMessage( "Clear", SendMessageOptions.DontRequireReceiver );
		}
	}

	/// <summary>
	/// Sends every animal except the found one to its default position, leaving the good animal in
	/// place for its success reaction.
	/// </summary>
	public virtual void HiddinBadAnimalSlot()
	{
		GameObject animal = null;
		for( int i = 0 ; i < topfullSlot.Length ; i++ )
		{
			animal = ((Slot_lv1_Review_4th_C1)topfullSlot[i].GetComponent(typeof(Slot_lv1_Review_4th_C1))).GetMyAnimal();
			if( !((Animal_lv1_Review_4th_C1)animal.GetComponent(typeof(Animal_lv1_Review_4th_C1))).GetIsFindAnimal() ) animal.gameObject.SendMessage( "SetDefaultPosition", SendMessageOptions.DontRequireReceiver );
		}
	}

	/// <summary>
	/// Shuffles by swapping each position with a random earlier or same position. For size 3 the
	/// order starts as 0,1,2; draws of r = 0, 0, 1 give 0,1,2, then 1,0,2, then 1,2,0.
	/// </summary>
	public virtual int [] Shuffle( int size )
	{
		int[] order = new int[size];
		int r;
		int temp;
		int i;
		i = 0;
		while( i < size )
		{
			order[i] = i;
			i++;
		}
		i = 0;
		while( i < order.Length )
		{
			// Random.Range with ints excludes the upper bound, so i + 1 lets this position keep
			// its own item.
			r = Random.Range(0,i+1);
			temp = order[r];
			order[r] = order[i];
			order[i] = temp;
			i++;
		}
		return order;
	}

	public virtual void Main()
	{
	}

}
