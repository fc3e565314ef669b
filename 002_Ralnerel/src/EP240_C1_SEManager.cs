/*
 * Triggers sound objects by activating them: those matching a piece's name, one at random from the
 * fail, repeated-fail or hint pools, or the single clear object. Each method does nothing when its
 * pool is empty or the clear object is unset.
 */
using UnityEngine;

public class EP240_C1_SEManager : MonoBehaviour
{
	public GameObject[] CS_IronObjects;
	public GameObject[] CS_FailObjects;
	
	public GameObject[] CS_Fails;

	public GameObject[] CS_Hints;

	public GameObject CS_Clear;

	// Use this for initialization
	void Start ()
	{
		
	}

	public void Play_CS_IronObjects( string strIndex )
	{
		if( CS_IronObjects.Length > 0 )
		{
			foreach( GameObject go in CS_IronObjects )
			{
				// Activates every entry whose name appears in the piece name, not just the first.
				if( strIndex.Contains(go.name ) )
				{
					go.SetActive(true);
				}
			}
		}
	}

	public void Play_CS_FailObjects( )
	{
		if( CS_FailObjects.Length > 0 )
		{
			// The integer Range excludes its upper bound, so the index runs from 0 to Length-1.
			int random = UnityEngine.Random.Range( 0, CS_FailObjects.Length );
			
			CS_FailObjects[random].SetActive(true);
		}
	}

	public void Play_CS_Fails()
	{
		if( CS_Fails.Length > 0 )
		{
			int random = UnityEngine.Random.Range( 0, CS_Fails.Length );
			
			CS_Fails[random].SetActive(true);
		}
	}

	public void Play_CS_Hints()
	{
		if( CS_Hints.Length > 0 )
		{
			int random = UnityEngine.Random.Range( 0, CS_Hints.Length );
			
			CS_Hints[random].SetActive(true);
		}
	}

	public void Play_CS_Clear()
	{
		if( CS_Clear != null )
		{
			CS_Clear.SetActive(true);
		}
	}
}
