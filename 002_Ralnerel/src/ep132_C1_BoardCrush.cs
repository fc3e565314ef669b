/*
 * Spins this object with iTween when an object entering its trigger has the same name as one of
 * the first four waterBallon entries. check blocks further spins until CheckReturn clears it, so
 * at most one spin runs between resets.
 */
using UnityEngine;

public class ep132_C1_BoardCrush : MonoBehaviour {

    public GameObject[] waterBallon;
    public GameObject[] waterBallonEff;
    private bool check;
    public GameObject[] npcObj;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        Debug.Log(" OnTriggerEnter FastSphere::" + obj.name);
        if (check == false)
        {
            // The loop is fixed at four, so waterBallon needs at least four entries; matching is
            // by name, not by reference.
            for(int i = 0; i < 4; i++)
            {
                if (waterBallon[i].name == obj.name)
                {
                    // Rotates toward y 1980 degrees over 0.8 seconds at a linear ease, once.
                    iTween.RotateTo(this.gameObject, iTween.Hash("x", 0, "y", 1980, "z", 0, "time", 0.8f, "delay", 0, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
                    check = true;
                }
            }
        }
    }

    void CheckReturn()
    {
        check = false;
    }

    void OnCollisionEnter(Collision obj)
    {
        Debug.Log("OnCollisionEnter OnCollisionEnter ::" + obj.gameObject.name);
    }
}
