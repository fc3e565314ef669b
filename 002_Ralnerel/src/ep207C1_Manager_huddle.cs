/*
 * Spawns a hurdle prefab five units further along x than the given point and, at random, writes
 * outcome codes into its first three children, adding prefabs to show them. One run in three marks
 * one child JUMP and the rest NORMAL. Otherwise one child is SUCCESS and each other child is
 * randomly FAIL or NORMAL. RemoveHuddle clears every spawned hurdle.
 */
using UnityEngine;

public class ep207C1_Manager_huddle : MonoBehaviour {

	
	public GameObject clone;
	public GameObject rapidHuddle;
	public GameObject slowHuddle;
	public GameObject gimmickHuddle;
	
	GameObject huddleClone;
	GameObject rapidClone;
	GameObject slowClone;
	GameObject gimmickClone;
	public GameObject attachParent;
	Transform[] pos;
	
	int successIndex;
	
	void Start () {
		pos = new Transform[3];
		

	}
	void Update () {
		
	}
	
	public void AttachHuddle(Vector3 pos)
	{
		Vector3 cliffPos = pos;
		cliffPos.y = 0;
		cliffPos.z = 0;
		cliffPos.x += 5;
		
		Quaternion q = new Quaternion(0,0,0,0);
		huddleClone = Instantiate(clone,cliffPos,q) as GameObject;
		
		huddleClone.transform.parent = attachParent.transform;
		
		
		int ran = Random.Range(0,3);
		
		
		successIndex = Random.Range(0,3);
		
		if(ran > 1)
		{
			// Loops over childCount - 3 children, which is 3 for a six-child prefab, and
			// successIndex (0 to 2) picks the JUMP child.
			for(int i=0;i<huddleClone.transform.childCount - 3;i++)
			{
				if(successIndex == i)
				{
					
					huddleClone.transform.GetChild(successIndex).GetComponent<ep207C1_huddle_info>().SetInfo(ep207C1_huddle_info.JUMP);
					
					Vector3 temp = huddleClone.transform.GetChild(successIndex).position;
					temp.y = 0;
					temp.z += 0.6f;
					
					gimmickClone = Instantiate(gimmickHuddle,temp,q) as GameObject;
					gimmickClone.SetActive(true);
					gimmickClone.transform.parent = huddleClone.transform.GetChild(successIndex);
					
					
						
				}
				else
				{
					huddleClone.transform.GetChild(i).GetComponent<ep207C1_huddle_info>().SetInfo(ep207C1_huddle_info.NORMAL);
				}
				
			}
		}
		else
		{
			
		
			// Children from index 3 up are placement points paired with the coded children by i -
			// 3. Random.Range(1,3) yields 1 or 2, that is FAIL or NORMAL, and only FAIL children
			// get a slow prefab shifted by -1 on x and +0.1 on y.
			for(int i=3;i<huddleClone.transform.childCount;i++)
			{
				
				if(successIndex == i-3)
				{
					huddleClone.transform.GetChild(i-3).GetComponent<ep207C1_huddle_info>().SetInfo(ep207C1_huddle_info.SUCCESS);
					rapidClone = Instantiate(rapidHuddle,
												huddleClone.transform.GetChild(i).position,
												new Quaternion(0,1,0,0)) as GameObject;
					rapidClone.transform.parent = huddleClone.transform.GetChild(i);
						
				}
				else
				{
					int check = Random.Range(1,3);
					huddleClone.transform.GetChild(i-3).GetComponent<ep207C1_huddle_info>().SetInfo(check);
				
					if(check == ep207C1_huddle_info.FAIL)
					{
						slowClone = Instantiate(slowHuddle,
													huddleClone.transform.GetChild(i).position,
													q) as GameObject;
						slowClone.transform.position = new Vector3(slowClone.transform.position.x - 1,
																	slowClone.transform.position.y + 0.1f,
																		slowClone.transform.position.z);
						slowClone.transform.parent = huddleClone.transform.GetChild(i);
					}
				}
				
				
				
			}
			
		}
		
		
		
	}
	
	public void RemoveHuddle()
	{
		for(int i=0;i<attachParent.transform.childCount;i++)
		{
			// Object.Destroy takes effect only after the current frame's updates, so childCount
			// stays the same while this loop runs.
			Destroy(attachParent.transform.GetChild(i).gameObject);
		}
	}
	
}
