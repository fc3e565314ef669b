/*
 * Spins a named child of each child of parentNode by a fixed Euler step every frame. ActionStart
 * collects those children once into wheelList and then enables the spin; Start calls it when
 * bAutoPlay is set. ChangeMaterial swaps each wheel's material by a numeric tag in its material
 * name.
 */
using UnityEngine;
using System.Collections.Generic;

public class e207w3_WheelAutoRollingPlayer : MonoBehaviour {
	public GameObject parentNode;
	public string rotateTargetName;
	public Vector3 amountRotate;
	public Material[] mixMaterial;

	List<GameObject> wheelList;

	bool bActionStart;

	public bool bAutoPlay = true;

	void Start () {
		wheelList = new List<GameObject>();

		if(bAutoPlay) ActionStart();
	}
	
	void Update () {
		if(!bActionStart) return;

		for(int i = 0; i < wheelList.Count; i++)
		{
			// The step is per frame, not scaled by Time.deltaTime, so spin speed follows the frame
			// rate.
			wheelList[i].transform.Rotate(amountRotate.x, amountRotate.y, amountRotate.z);
		}
	}

	void ActionStart()
	{
		SaveAllWheel();

		bActionStart = true;
	}

	void SaveAllWheel()
	{
		for(int i = 0; i < parentNode.transform.childCount; i++)
		{
			// Every child of parentNode must hold a child named rotateTargetName; calling
			// ActionStart twice adds each wheel again.
			wheelList.Add(parentNode.transform.GetChild(i).FindChild(rotateTargetName).gameObject);
		}
	}

	void ChangeMaterial()
	{
		for(int i = 0; i < wheelList.Count; i++)
		{
			// Takes the third underscore-separated part of the first material's name; e.g.
			// "a_b_003x" gives "003x", which selects mixMaterial[2].
			string[] split = wheelList[i].renderer.materials[0].name.Split('_');

			string str = split[2];

			Debug.Log("str : "+str);

			if(str.Contains("001"))
			{
				wheelList[i].renderer.material = mixMaterial[0];
			}
			else if(str.Contains("002"))
			{
				wheelList[i].renderer.material = mixMaterial[1];
			}
			else if(str.Contains("003"))
			{
				wheelList[i].renderer.material = mixMaterial[2];
			}
			else if(str.Contains("004"))
			{
				wheelList[i].renderer.material = mixMaterial[3];
			}
			else if(str.Contains("005"))
			{
				wheelList[i].renderer.material = mixMaterial[4];
			}
		}
	}
}
