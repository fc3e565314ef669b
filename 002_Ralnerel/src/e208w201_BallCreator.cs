/*
 * Create clones the ball prefab at createTransform, activates it, and records it in clones and
 * curCreateCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class e208w201_BallCreator : MonoBehaviour {

	public GameObject ball;

	public Transform createTransform;   
	
	public int minCreateBallCount = 1;
	public int maxCreateBallCount = 3;
	
	private int curCreateCount;
	
	private List<GameObject> clones = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		    		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Create()
	{		
		GameObject clone = Instantiate(ball, createTransform.position, Quaternion.identity) as GameObject;
		clone.SetActive(true);		
		
		clones.Add(clone);
        curCreateCount++;
	}
	
}
