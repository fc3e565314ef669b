/*
 * On start, activates the plant saved for this cloud's slot in the persistent "SaveNumber" object,
 * or the inspector's CurrentPlantIndex if that object is absent.
 */
using UnityEngine;

public class EP233_C3_PlantCloud : MonoBehaviour {

    public int CurrentObjIndex;
    public EP233_C3_SaveNumbers SaveNumber;
    public  GameObject[] Plants;
    public int CurrentPlantIndex;

    // Use this for initialization
    void Start () {

        if (GameObject.Find("SaveNumber") != null)
        {
            SaveNumber = GameObject.Find("SaveNumber").GetComponent<EP233_C3_SaveNumbers>();
            CurrentPlantIndex = SaveNumber.GetObjNumber(CurrentObjIndex);
        }

        Plants[CurrentPlantIndex].SetActive(true);

    }
}
