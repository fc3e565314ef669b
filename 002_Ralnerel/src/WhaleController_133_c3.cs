/*
 * Changes the whale's three skin parts in stages, one part per SetSkinChange call, and reports the
 * end to gameCon.
 */
using UnityEngine;

public class WhaleController_133_c3 : MonoBehaviour
{
	public GameController_133_c3 gameCon;

	public int dryState;
	int wetState;

	public GameObject cleanEff;

	public GameObject[] drySkin = new	GameObject[3];

	public Material[] m_skinChange = new Material[3];
	// Use this for initialization


	void Start ()
	{
		// All parts start with material 0; dryState then moves to 1 so the first change uses
		// material 1.
		dryState = 0;
		wetState = -1;

		for( int i = 0; i < drySkin.Length; i++ )
		{
			drySkin[i].renderer.material = m_skinChange[dryState];
		}

		dryState = 1;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void SetSkinChange()
	{
		// In stages 1 and 2 each call sets the next part to that stage's material; wetState runs
		// 0, 1, 2 and resets, and dryState advances.
		if( dryState < 3 )
		{
			wetState++;
			drySkin[wetState].renderer.material = m_skinChange[dryState];
			if( wetState >= 2 )
			{
				dryState++;
				Debug.Log("DryState : " + dryState + " , WetState : " + wetState);
				wetState = -1;
			}
		}
		else if( dryState == 3 )
		{
			wetState++;
			drySkin[wetState].SetActive(false);
			if( wetState >= 2 )
			{
				wetState = -1;
				dryState++;
				cleanEff.SetActive(true);

				gameCon.SendMessage("GameEndCheck" );
			}
		}
		
	}

	void SetWetWell()
	{
		for( int i = 0; i < drySkin.Length; i++ )
		{
			drySkin[i].SetActive(false);
		}
	}
}
