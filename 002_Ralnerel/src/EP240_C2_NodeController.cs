/*
 * Runs one note lane. CreateNode clones the NodeObj template at the template's spot into
 * Node_List. While the lane is running, every node moves down so that it covers the
 * template-to-lane distance in fNodeMoveTime, and nodes that drop below EndNodePosition are
 * destroyed. The trigger callbacks keep Success_List of objects inside the hit zone. CheckNode
 * plays the instrument, then either pops the node nearest the end point or plays the fail effect.
 * StartGuide and StopGuide swap in the guide travel time and start or stop the movement.
 */
using UnityEngine;
using System.Collections.Generic;

public class EP240_C2_NodeController : MonoBehaviour {
	
	public GameObject SEManager;
	public GameObject NodeObj;
	public GameObject EndNodePosition;
	public float fNodeNormalMoveTime = 6f;
	public float fNodeGuideMoveTime = 3f;
	public float fNodeMoveTime = 6f;
	

	public GameObject InstrumentSound;

	public GameObject Eff_Success;
	public GameObject Eff_Fail;
	
	
	public bool isGameStart = false;
	
	List <GameObject> Node_List = new List<GameObject>();
	List <GameObject> Check_List = new List<GameObject>();
	List <GameObject> Success_List = new List<GameObject>();
	
	public float fMoveDistance = 0f;
	
	// Use this for initialization
	void Start () {
		// Lane speed is based on this distance. With distance 6 and time 6 a node moves 1 unit per
		// second, and with the guide time of 3 it moves 2.
		fMoveDistance = Vector3.Distance(NodeObj.transform.position, transform.position);
	}
	
	public void GameStart() 
	{
		isGameStart = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isGameStart) 
		{
			NodeSchedule();
		}
	}
	
	void NodeSchedule() 
	{
		if(Node_List.Count > 0) 
		{
			foreach(GameObject _go in Node_List) 
			{
				// Movement is only along y, even though the distance was measured in 3D.
				_go.transform.position = _go.transform.position - new Vector3(0,fMoveDistance / fNodeMoveTime * Time.deltaTime, 0);
			}
			
			Check_List.Clear();
			// Iterating a copy lets nodes be removed from Node_List inside the loop.
			Check_List.AddRange(Node_List);
			
			for(int i=0; i<Check_List.Count; i++) 
			{
				if(Check_List[i].transform.position.y <= EndNodePosition.transform.position.y) 
				{
					GameObject _go = Check_List[i];
					
					Node_List.Remove(_go);
					// Removing the node from Success_List as well keeps CheckNode from picking a
					// destroyed object.
					Success_List.Remove(_go);
					
					Destroy(_go);
				}
			}
			Check_List.Clear();
		}
	}
	
	public void CreateNode()
	{
		GameObject Node = Instantiate(NodeObj, NodeObj.transform.position, NodeObj.transform.rotation) as GameObject;

		Node_List.Add(Node);
	}
	
	public void CreateSelect()
	{
		// The fail-effect clone joins the moving list, so it scrolls and is destroyed like a node.
		GameObject Node = Instantiate(Eff_Fail, NodeObj.transform.position, NodeObj.transform.rotation) as GameObject;

		Node_List.Add(Node);
	}
	
	public void CheckNode() 
	{
		InstrumentSound.audio.Stop();
		// Stop then Play restarts the sound from the beginning on every tap.
		InstrumentSound.audio.Play();
		
		if(Success_List.Count > 0) 
		{
			// Only objects closer to EndNodePosition than the full travel distance qualify, and
			// the nearest one wins.
			float _distance = fMoveDistance;
			GameObject _go = null;
			foreach(GameObject success in Success_List) 
			{
				if( Vector3.Distance(success.transform.position, EndNodePosition.transform.position) < _distance ) 
				{
					_go = success;
					_distance = Vector3.Distance(success.transform.position, EndNodePosition.transform.position);
				}
			}
			
			// If nothing in the zone is that close, neither effect is spawned.
			if(_go != null) 
			{
				GameObject Node = Instantiate(Eff_Success, Eff_Success.transform.position, Eff_Success.transform.rotation) as GameObject;
				Node.SetActive(true);

				Node_List.Remove(_go);
				Success_List.Remove(_go);
				// The node is taken off both lists before SuccessNode, so NodeSchedule no longer
				// moves or destroys it while it animates.
				_go.SendMessage("SuccessNode");
			}
			
		}
		else 
		{
			Success_List.Clear();
			
			GameObject Node = Instantiate(Eff_Fail, Eff_Fail.transform.position, Eff_Fail.transform.rotation) as GameObject;
			Node.SetActive(true);
		}
	}
	
	public void OnTriggerEnter(Collider other) {
		// Every collider that enters is added, whatever kind of object it is.
		Success_List.Add(other.gameObject);
	}
	
	public void OnTriggerExit(Collider other) 
	{
		Success_List.Remove(other.gameObject);
	}
	
	public void StartGuide() 
	{
		Debug.Log("StartGuide");
		
		// The guide uses a shorter travel time, so its nodes move faster. StopGuide also halts all
		// movement.
		fNodeMoveTime = fNodeGuideMoveTime;
		isGameStart = true;
	}
	
	public void StopGuide() 
	{
		Debug.Log("StopGuide");
		
		isGameStart = false;
		fNodeMoveTime = fNodeNormalMoveTime;
	}
}
