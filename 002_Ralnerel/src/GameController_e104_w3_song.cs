/*
 * Plays a tap-driven sequence that starts each object in Actions once, in random order.
 * ActionStart and ActionEnd gate the Update loop. A tap that hits a collider spawns effectTouch at
 * the hit point, plays sndTouch and starts an unused action. ActionEndScene shows an end-scene
 * object chosen by how many toys SaveData marks as cleared.
 */
using UnityEngine;

public class GameController_e104_w3_song : MonoBehaviour {
	public enum ACTION_TYPE
	{
		Action01,
		Action02,
		Action03,
		Action04,
		Non
	}
	
	public GameObject[] Actions;
	public GameObject effectTouch;
	public AudioSource sndTouch;
	public ACTION_TYPE nowActionType = ACTION_TYPE.Non;
	
	private bool isStart;
	
	private bool isActiveStart;
	private bool isInputUser;
	private int actionCount;
	private RaycastHit hit;
	
	/// <summary>
	/// Holds one flag per Actions entry. A flag is set when its action starts and is never cleared
	/// here.
	/// </summary>
	private bool[] isMoveCars;
	
	public GameObject[] LoadScene;
	
	// Use this for initialization
	void Start () {
		isStart = false;
		isActiveStart = false;
		isInputUser = false;
		nowActionType = ACTION_TYPE.Non;
		
		isMoveCars = new bool[Actions.Length];
		for(int i=0; i<Actions.Length; i++){
			isMoveCars[i] = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isStart)
		{
			if(isInputUser)
			{
				if(Input.GetMouseButtonDown(0))
				{
					// Input stays off until the current action object deactivates itself; a tap that
					// hits nothing turns it back on at once.
					isInputUser = false;
					
					Ray my_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
					if(Physics.Raycast(my_ray, out hit))
					{
						GameObject effecthit = Instantiate(effectTouch, hit.point, Quaternion.identity) as GameObject;
						effecthit.SetActive(true);
						sndTouch.Play();
						
						RandomAction();
					}
					else
					{
						isInputUser = true;
					}
				}
			}
			
			switch(nowActionType)
			{
				case ACTION_TYPE.Action01:
				case ACTION_TYPE.Action02:
				case ACTION_TYPE.Action03:
				case ACTION_TYPE.Action04:
					
					// A false isActiveStart marks an action that RandomAction just started. Once
					// its object is inactive, input comes back, and the true value stops this from
					// firing again.
					if(!isActiveStart && !Actions[(int)nowActionType].activeSelf){
						Debug.Log(nowActionType +" is End");
						isInputUser = true;
						
						isActiveStart = true;
					}
					
					break;
			}
		}
	}
	
	private void ActionStart()
	{
		Debug.Log("ActionStart............");
		isStart = true;
		isInputUser = true;
	}
	
	private void ActionEnd()
	{
		Debug.Log("ActionEnd............");
		
		isStart = false;
		isInputUser = false;
	}
	
	/// <summary>
	/// The first loop only checks whether any slot is unused; if all are used, nothing changes. The
	/// retry loop then draws, with the upper bound excluded, until it lands on a free slot. With
	/// four actions and 0 and 2 used, only a draw of 1 or 3 ends it.
	/// </summary>
	private void RandomAction()
	{
		bool isSelect = false;
		int i = 0;
	
		for(i=0; i<Actions.Length; i++){
			if(!isMoveCars[i]){
				break;
			}
		}
		
		if(i < Actions.Length)
		{
	
			do{
				nowActionType = (ACTION_TYPE)Random.Range(0, Actions.Length);
				
				if(!isMoveCars[(int)nowActionType]){
					isSelect = true;
				}	
			}while(!isSelect);
			
			Actions[(int)nowActionType].SetActive(true);
			isMoveCars[(int)nowActionType] = true;
			
			isActiveStart = false;
			Debug.Log("RandomAction : "+nowActionType);
		}
	}
	
	/// <summary>
	/// Counts the cleared toys. A count of 0 or 1 shows LoadScene[0], 2 shows LoadScene[1] and 3
	/// shows LoadScene[2].
	/// </summary>
	private void ActionEndScene()
	{
		int clearCount = 0;
		
		for(int i=0; i<SaveData.isClearToys.Length; i++){
			if(SaveData.isClearToys[i]){
				clearCount++;
			}
		}
		
		if(clearCount == 0){
			LoadScene[0].SetActive(true);
		}
		else{
			LoadScene[clearCount-1].SetActive(true);
		}
		
		Debug.Log ("Load End Scene............clearCount="+clearCount);
	}
}
