/*
 * Shows the pie chosen in the earlier dough step. It reads the saved shape index, deletes the key
 * so the choice is used only once, and falls back to index 0 when the key is absent.
 */
using UnityEngine;

[System.Serializable]
public class SetPie_e109W1G3 : MonoBehaviour {
	
	public GameObject[] pie;
	
	void Start () {
		
		int i = 0;
		
		if(PlayerPrefs.HasKey("MakePie_e109W1G2"))
		{
			i = PlayerPrefs.GetInt("MakePie_e109W1G2");
			
			PlayerPrefs.DeleteKey("MakePie_e109W1G2");
		}
		
		// pie needs an entry for each index the dough step can save, 0 and 1.
		pie[i].SetActive(true);
	}
	
	void Update () {
	
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
