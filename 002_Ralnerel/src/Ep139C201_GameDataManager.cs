/*
 * Chooses each round's target index without repeats and places two example clones at the two
 * attach positions in random order. One clone is built for the target and one for a different
 * random index. gameIndex marks which indices have already been used. SetRandomIndex moves an
 * unused one into curIndex, which GetCurIndex, the guide methods and SetTransform all read.
 * exampleIndex remembers which attach slot holds the correct clone, so SetBoardTransform and
 * RemoveData can tell the two apart.
 */
using UnityEngine;

public class Ep139C201_GameDataManager : MonoBehaviour {

	public GameObject[] xylophone;
	public Transform uiTransform;
	public GameObject[] example;
	public Transform[] attachPos;
	public Transform boardTransform;

	public int totalGameCount = 4;

	int[] gameIndex;
	int curIndex;
	int exampleIndex;

	GameObject[] clones;

	void Start () {
		// Sized from totalGameCount here; entries start at 0, meaning unused.
		gameIndex = new int[ totalGameCount ];
		clones = new GameObject[2];
	}
	
	void Update () {
	
	}

	/// <summary>
	/// True if any entry is still 0 or less, that is, at least one index has not yet been drawn.
	/// </summary>
	bool isGameStepRemain()
	{
		bool bRemain = false;
		for( int i = 0 ; i < gameIndex.Length ; i++ )
		{
			if( gameIndex[i] <= 0 )
				bRemain = true;
		}
		return bRemain;
	}

	void SetRandomIndex()
	{
		if( !isGameStepRemain() )
			return;

		// Retries until it lands on an unused slot, which the check above guarantees exists.
		// Example: with 0 and 2 used out of 4, draws of 0 or 2 repeat until 1 or 3 comes up.
		while(true)
		{
			int r = Random.Range( 0, totalGameCount );
			if( gameIndex[ r ] <= 0 )
			{
				gameIndex[ r ]++;
				curIndex = r;
				break;
			}
		}	//while

		SetExample();
	}

	void SetExample()
	{
		// Integer Random.Range excludes its upper bound, so this is 0 or 1, and the other slot is
		// (exampleIndex + 1) % 2.
		exampleIndex = Random.Range( 0, 2 );

		SetAttachExample( exampleIndex, curIndex );
		SetAttachExample( (exampleIndex+1)%2, GetIncorrectRandomIndex() );
	}

	int GetIncorrectRandomIndex()
	{
		int rand;
		while (true)
		{
			rand = Random.Range( 0, totalGameCount );
			
			if(rand != curIndex)
			{
				break;
			}
		}

		return rand;
	}

	void SetAttachExample( int cloneIndex, int selectIndex )
	{
		Vector3 calibration = attachPos[cloneIndex].position;
		// Shifts the clone along z by half the depth difference from the target example. With a
		// target depth of 2 and a selected depth of 1, z drops by 0.5. The target's own clone gets
		// no shift.
		calibration.z -= (example[curIndex].renderer.bounds.size.z - example[selectIndex].renderer.bounds.size.z)/2.0f;
		Debug.Log( "clone index : " + ( (example[curIndex].renderer.bounds.size.x - example[selectIndex].renderer.bounds.size.x)/2.0f ) );
		clones[cloneIndex] = Instantiate( example[selectIndex], calibration, attachPos[cloneIndex].rotation ) as GameObject;
		clones[cloneIndex].SetActive( true );
		clones[cloneIndex].transform.parent = uiTransform;
	}

	void SetActivate( GameObject[] target, int index )
	{
		for( int i = 0 ; i < target.Length ; i++ )
		{
			if( i == index )
			{
				target[i].SetActive( true );
			}
			else
			{
				target[i].SetActive( false );
			}
		}
	}

	void GuideActivate()
	{
		xylophone[curIndex].SendMessage( "SetGuide", true, SendMessageOptions.DontRequireReceiver );
	}

	void GuideDeactivate()
	{
		xylophone[curIndex].SendMessage( "SetGuide", false, SendMessageOptions.DontRequireReceiver );
	}
	void SetTransform()
	{
		xylophone[curIndex].transform.parent = uiTransform;
	}
	void SetBoardTransform()
	{
		clones[exampleIndex].transform.parent = boardTransform;
	}

	void RemoveData()
	{
		// Destroys only the clone in the other slot, the one built from the incorrect index.
		Destroy( clones[ (exampleIndex+1)%2 ] );
	}

	public int GetCurIndex()
	{
		return curIndex;
	}
}
