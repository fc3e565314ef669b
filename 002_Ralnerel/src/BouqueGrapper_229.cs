/*
 * Reads the saved wrapper and ribbon indices from PlayerPrefs at scene start and turns on the
 * matching bouquet and ribbon objects.
 */
using UnityEngine;

public class BouqueGrapper_229 : MonoBehaviour {

        public GameObject[] bouquet;
        public GameObject[] ribon;

	// Use this for initialization
	void Start () {
                int bouquetIndex = PlayerPrefs.GetInt("wrapperIndex_229");
                int ribonIndex = PlayerPrefs.GetInt("riboneIndex_229");
                bouquet[bouquetIndex].SetActive(true);
                ribon[ribonIndex].SetActive(true);
	}
	
	
}
