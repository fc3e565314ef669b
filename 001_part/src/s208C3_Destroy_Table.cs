/*
 * On start, finds the scene object named "UI" and destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class s208C3_Destroy_Table : MonoBehaviour
{
	public s208C3_Destroy_Table() {}
	public virtual void Start()
	{
		Destory_Table();
	}

	public virtual void Update() {}

	public virtual void Destory_Table() {
		var delObj = GameObject.Find("UI");
		Destroy(delObj);
	}
}
