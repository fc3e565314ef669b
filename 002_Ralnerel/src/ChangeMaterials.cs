using UnityEngine;

public class ChangeMaterials : MonoBehaviour {
	public GameObject[] changeObject;
	public Material[] changeMaterial;
	// Use this for initialization
	void Start () {
		ChangeMaterial();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//변경해주어야하는 material 리스트로 변경
	void ChangeMaterial()
	{
		// Pairs go by index, so changeMaterial needs at least as many entries as changeObject;
		// pairs with a null are skipped.
		for(int i = 0; i < changeObject.Length; i++)
		{
			//적어도 material 이 변경되는 경우만
			if(changeObject[i] != null && changeMaterial[i] != null)
			{
				changeObject[i].renderer.material = changeMaterial[i];
			}
		}
	}
}
