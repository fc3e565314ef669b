using UnityEngine;

public class EP002_C2_ChangeUmbrella : MonoBehaviour {

	public GameObject DefaultUmbrella;
	public GameObject[] Umbrellas;

	private int nUmbrellasIndex;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeUmbrella(string strIndex){
	
		// strIndex must parse as an int that is a valid index into Umbrellas.
		nUmbrellasIndex = int.Parse(strIndex);
		DefaultUmbrella.renderer.material.mainTexture = Umbrellas[nUmbrellasIndex].renderer.material.mainTexture;
	}
}
