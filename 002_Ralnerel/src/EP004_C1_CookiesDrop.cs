using UnityEngine;
using System.Collections;

/// <summary>
/// Activates each cookie in order with a random delay between fMinShowTime and fMaxShowTime.
/// </summary>
public class EP004_C1_CookiesDrop : MonoBehaviour {

	public GameObject[]			ObjectCookies;
	private int				nShowIndex;
	/// 최소값과 최대값 시간 사이..
	public float		fMinShowTime;
	public float		fMaxShowTime = 0.5f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void		ShowCookies()
	{
		StartCoroutine("ShowCoroutine");
	}

	IEnumerator ShowCoroutine( )
	{

		while( true)
		{
			// nShowIndex is never reset, so a second ShowCookies call indexes past the array and
			// throws.
			ObjectCookies[nShowIndex].SetActive(true);

			nShowIndex++;

			// The check comes before the wait, so no delay follows the last cookie.
			if( nShowIndex >= ObjectCookies.Length)
			{
				break;
			}

			float fRandTime = Random.Range(fMinShowTime, fMaxShowTime);
			yield return new WaitForSeconds(fRandTime);
			
			yield return null;
		}
	}
}
