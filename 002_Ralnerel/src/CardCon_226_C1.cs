using UnityEngine;

public class CardCon_226_C1 : MonoBehaviour 
{

	public GameObject[] silhouettes;
	public GameObject[] things;
	private int index;

	// Use this for initialization
	void Start () 
	{
		// Same index selects both arrays, so silhouettes and things must be in matching order and
		// equal length.
		index = Random.Range(0, silhouettes.Length);
		silhouettes[index].SetActive(true);
		things[index].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
