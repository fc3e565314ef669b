/*
 * Spawns fish clones at hole transforms. CreateStart calls CheckCreate every 0.5 s, and it adds
 * one fish at a random empty hole while the live count is under a random limit. createFishCheck
 * records which fish occupies which hole. RemoveFish clears the slot, destroys the fish and
 * refills at once unless CreateStop was called.
 */
using UnityEngine;

public class e208w102_FishCreator : MonoBehaviour {

	public GameObject		[]	fishType;
	public Transform		[]	createTransform;

	public GameObject		[]	createFishCheck;

    private int					createCount;

	private bool    bCreateStop;

	public int	minFishDisplayCount = 1;
	public int	maxFishDisplayCount = 1;

	// Use this for initialization
	void Start () {
	
		// One slot per hole; null means the hole is empty.
		createFishCheck = new GameObject[createTransform.Length];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CreateStart()
	{
		InvokeRepeating("CheckCreate", 0.0f, 0.5f);
	}

	void CreateStop()
	{		
		bCreateStop = true;

		CancelInvoke("CheckCreate");
		
		for(int i=0;i<createFishCheck.Length;++i)
		{
			if(createFishCheck[i] == null)  continue;
	
			createFishCheck[i].SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
		}
	}

	void CheckCreate()
	{		
		// The integer Random.Range excludes its max, so with min 1 and max 3 the limit is 1 or 2,
		// and with 1 and 1 it is 1.
		if(createCount >= Random.Range(minFishDisplayCount, maxFishDisplayCount))
		{
			return;
		}

		// Keeps drawing random holes until it finds an empty one, so at least one hole must be
		// empty.
		while(true)
		{
			int rand = Random.Range(0, createTransform.Length);

			if(createFishCheck[rand] == null)
			{
				createCount++;
				MakeClone(rand);

				break;
			}
		}
	}

	void MakeClone(int id)
	{
		// The fish type index doubles as the color index that the controller later reads.
		int rand = Random.Range(0, fishType.Length);
		GameObject clone = Instantiate(fishType[rand], createTransform[id].position, Quaternion.identity) as GameObject;
		clone.SetActive(true);

        clone.SendMessage("SetColorIndex", rand, SendMessageOptions.DontRequireReceiver);
        clone.SendMessage("SetHoleIndex", id, SendMessageOptions.DontRequireReceiver);
        clone.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        
        createFishCheck[id] = clone;                
	}

    void RemoveFish(GameObject target)
    {
        for(int i=0;i<createFishCheck.Length;++i)
        {
            if(createFishCheck[i] == target)
            {
                createFishCheck[i] = null;
				createCount--;

                Destroy(target);

				// Refills at once when the live count is at or under minFishDisplayCount.
				if(!bCreateStop && createCount <= minFishDisplayCount)
				{
					CheckCreate();
				}

                break;
            }
        }
    }

	public bool isCreateStop()
	{
		return bCreateStop;
	}
}
