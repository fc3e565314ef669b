/*
 * Places the pieces in one of a fixed set of arrangements and can drop them one by one. Start
 * gives each piece the attach transform with its own index as its success spot. SetShuffleItem
 * then moves each piece to the attach transform named by one digit of a randomly chosen table
 * entry.
 */
using UnityEngine;

public class Ep139C301_GameItemManager : MonoBehaviour {

	public GameObject[] pinwheel;
	public Transform[] attachTransform;
	public Vector3 dropAmount;

	public AudioSource dropSound;

	int[] shuffleIndex = new int[]{3210, 3012, 2031, 2301, 2310, 1230, 1302};	//pinwheel.Length 과 attachTransform.Length가 같을때만 치환 함수가 적용된다.

	int[] attachIndex;

	int randomIndex;
	int dropIndex;

	void Start () {
		for( int i = 0 ; i < pinwheel.Length ; i++ )
		{
			pinwheel[i].GetComponent<Ep139C301_GameItem>().successTransform = attachTransform[i];
		}
	}
	
	void Update () {
	
	}

	void SetShuffleItem()
	{
		attachIndex = new int[pinwheel.Length];

			randomIndex = Random.Range( 0, shuffleIndex.Length );
			
			for( int i = 0 ; i < attachIndex.Length ; i++ )
			{
				// Pow(n) is 10 to the n, so this takes the i-th decimal digit from the left of a
				// Length-digit number. For abcd with Length 4, i = 0 gives a and i = 3 gives d,
				// and a value under 1000 reads with a leading 0.
				attachIndex[i] = ( shuffleIndex[randomIndex] % Pow( attachIndex.Length - i ) ) / Pow ( attachIndex.Length - i - 1);
				
				pinwheel[i].transform.position = attachTransform[ attachIndex[i] ].position;	//치환된 인덱스값을 적용해 인덱스 번호에 맞는 transform 위치로 놓여진다.
			}
	}

	int Pow( int index )
	{
		int total = 1;
		
		for( int j = 0 ; j < index ; j++ )
		{
			total *= 10;
		}
		
		return total;
	}

	void ResetData()
	{
		for( int i = 0 ; i < attachIndex.Length ; i++ )
		{
			attachIndex[i] = 0;
		}
	}

	void StartDrop()
	{
		dropIndex = 0;
		// Float Random.Range includes both ends, so each drop waits 0 to 1 s. Drop chains itself
		// until every piece has moved by dropAmount.
		Invoke( "Drop", Random.Range( 0f, 1f ) );
	}

	void Drop()
	{
		dropSound.Play();
		iTween.MoveBy(pinwheel[dropIndex], iTween.Hash( "amount", dropAmount, "time", 1f, "easetype", iTween.EaseType.easeOutCubic ));
		dropIndex++;
		
		if( dropIndex < pinwheel.Length )
			Invoke( "Drop", Random.Range( 0f, 1f ) );
	}
}
