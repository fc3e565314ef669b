/*
 * Shows a seed and later swaps it for a chosen plant. ShowSeed stores the plant index and
 * activates Plants[0]. ShowObj activates Plants[PlantNumber] and hides Plants[0], so it depends on
 * ShowSeed having set the index.
 */
using UnityEngine;

public class EP233_C3_Cloud : MonoBehaviour
{
	public GameObject[] Plants;
	public int CloudNumber;
	public int PlantNumber;
	
	void Start()
	{
	}
	
	void Update()
	{
	
	}

	public void ShowSeed( string strIndex )
	{
		PlantNumber = int.Parse( strIndex );
		Plants[0].SetActive( true );
	}

	public void ShowObj()
	{
		Plants[PlantNumber].SetActive( true );
		Plants[0].SetActive( false );
	}
}
