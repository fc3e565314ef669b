/*
 * Highlights the children of this object that lie near a center marker. Children are collected at
 * Start; on each LateUpdate, any child within fDistance world units of CheckCenterBox gets the
 * highlighted label style, and the rest are reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollObjectSetup : MonoBehaviour
{
	public List<GameObject> objChilrenList;
	public GameObject CheckCenterBox;
	public float fDistance = 100f;

	private void Start()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			this.objChilrenList.Add(base.transform.GetChild(i).gameObject);
		}
	}

	private void LateUpdate()
	{
		for (int i = 0; i < this.objChilrenList.Count; i++)
		{
			if (Vector3.Distance(CheckCenterBox.transform.position, this.objChilrenList[i].transform.position) <= this.fDistance)
			{
				this.objChilrenList[i].GetComponent<LabelObjectSetUp>().ChangeLabelObject();
			}
			else
			{
				this.objChilrenList[i].GetComponent<LabelObjectSetUp>().ResetLabelObject();
			}
		}
	}
}
