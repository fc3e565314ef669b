/*
 * Clones the rod prefab at the hole given by index, activates it and starts its descent; cloneRod
 * holds only the latest clone.
 */
using UnityEngine;

public class e208w102_FishingRodCreator : MonoBehaviour {

    public GameObject   rod;

    public Transform    []  createTransform;

    private GameObject  cloneRod;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Create(int index)
    {
        cloneRod = Instantiate(rod, createTransform[index].position, Quaternion.identity) as GameObject;
        cloneRod.SetActive(true);
        
        cloneRod.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver); 
    }
}
