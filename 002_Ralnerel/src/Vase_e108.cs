using UnityEngine;

public class Vase_e108 : MonoBehaviour {

	public GameObject[] VaseEFGs;
	public GameObject[] Flowers;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Toggles the children of each flower group, not the groups themselves, so the groups stay
	/// active.
	/// </summary>
	public void ActiveFlowers(bool isActive)					// e108_gamem2, e108_game2 씬에서 적용됩니다.
	{
		if(Flowers != null)
		{
			for(int i = 0 ; i < Flowers.Length ; i++)
			{
				if(Flowers[i] != null)
				{
					for(int j = 0 ; j < Flowers[i].transform.childCount ; j ++)
					{
						Flowers[i].transform.GetChild(j).gameObject.SetActive(isActive);
					}
				}
			}
		}
	}
	
	public void ActiveVaseCollider()							// e108_gamem2, e108_game2 씬에서 적용됩니다.
	{
		if(VaseEFGs != null)
		{
			for(int i = 0 ; i < VaseEFGs.Length ; i ++)
			{
				// Every VaseEFGs entry must carry a BoxCollider.
				VaseEFGs[i].GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
}
