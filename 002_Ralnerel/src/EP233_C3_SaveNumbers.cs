/*
 * Holds one integer per cloud slot, six by default, in an object that survives scene loads.
 * CompleteNDestroy removes it, and out-of-range indexes throw IndexOutOfRangeException.
 */
using UnityEngine;

public class EP233_C3_SaveNumbers : MonoBehaviour {

    public int[] SaveObjNumber = new int[6];

    // Use this for initialization
    void Awake () {

        DontDestroyOnLoad(gameObject);

    }

    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetObjNumber(int ObjIndex , int ObjNumber)
    {
        SaveObjNumber[ObjIndex] = ObjNumber;
    }

    public int GetObjNumber(int ObjIndex)
    {
        return SaveObjNumber[ObjIndex];
    }

    public void CompleteNDestroy()
    {
        Destroy(gameObject);
    }


}
