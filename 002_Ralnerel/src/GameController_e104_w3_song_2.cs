/*
 * Taps on TargetPoint-tagged colliders start a random idle slot from Actions, and input comes back
 * after waitTouchTime. A slot in isBounceBalls stays busy until its Actions object deactivates.
 * Update then frees the slot and hides the matching ObjectBalls entry, so slots are reused.
 * ActionStart and ActionEnd gate Update, and ActionEndScene picks an end-scene object from the
 * SaveData clear count.
 */
using UnityEngine;
using System.Collections;

public class GameController_e104_w3_song_2 : MonoBehaviour {
	public enum ACTION_TYPE
	{
		Action01,
		Action02,
		Action03,
		Action04,
		Non
	}
	
	public GameObject[] LoadScene;
	public GameObject[] Actions;
	/// <summary>
	/// Indexed in step with Actions, so it needs at least as many entries.
	/// </summary>
	public GameObject[] ObjectBalls;
	public GameObject effectTouch;
	public AudioSource sndTouch;
	public AudioSource sndBallBounce;
	public float waitTouchTime;
	public ACTION_TYPE nowActionType = ACTION_TYPE.Non;
	public float bounceTime;
	
	private bool isStart;
	
	private bool isInputUser;
	private RaycastHit hit;
	
	private bool[] isBounceBalls;
	
	// Use this for initialization
	void Start () {
		isStart = false;
		isInputUser = false;
		nowActionType = ACTION_TYPE.Non;
		
		isBounceBalls = new bool[Actions.Length];
		for(int i=0; i<Actions.Length; i++){
			isBounceBalls[i] = false;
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
					Ray my_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
					if(Physics.Raycast(my_ray, out hit))
					{
						// Only hits tagged TargetPoint count; any other tap leaves input on.
						if(hit.transform.gameObject.CompareTag("TargetPoint"))
						{
							isInputUser = false;
							
							GameObject effecthit = Instantiate(effectTouch, hit.point, Quaternion.identity) as GameObject;
							effecthit.SetActive(true);
							sndTouch.Play();
							
							RandomAction();
						}
					}
				}
			}
			
			// Runs every frame while started and frees each slot whose action object has turned
			// off.
			for(int i=0; i<Actions.Length; i++)
			{	
				if(isBounceBalls[i] && !Actions[i].activeSelf){
					Debug.Log(Actions[i] +" is End");
					isBounceBalls[i] = false;
					ObjectBalls[i].SetActive(false);
				}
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
	
	private void ActionEndScene()
	{
		int clearCount = 0;
		
		for(int i=0; i<SaveData.isClearToys.Length; i++){
			if(SaveData.isClearToys[i]){
				clearCount++;
			}
		}
		
		// A count of 0 or 1 uses LoadScene[0]; otherwise the index is clearCount-1, so three
		// cleared toys need three entries.
		if(clearCount == 0){
			LoadScene[0].SetActive(true);
		}
		else{
			LoadScene[clearCount-1].SetActive(true);
		}
		
		Debug.Log ("Load End Scene............clearCount="+clearCount);
	}
	
	/// <summary>
	/// Checks for any free slot, then draws random indices, upper bound excluded, until one lands
	/// on a free slot. With slots 1 and 3 busy out of four, only 0 or 2 stop the loop.
	/// </summary>
	private void RandomAction()
	{
		bool isSelect = false;
		int i = 0;
	
		for(i=0; i<Actions.Length; i++){
			if(!isBounceBalls[i]){
				break;
			}
		}
		
		if(i < Actions.Length)
		{
	
			do{
				nowActionType = (ACTION_TYPE)Random.Range(0, Actions.Length);
				
				if(!isBounceBalls[(int)nowActionType]){
					isSelect = true;
				}	
			}while(!isSelect);
			
			Actions[(int)nowActionType].SetActive(true);
			isBounceBalls[(int)nowActionType] = true;
			
			Debug.Log("RandomAction : "+nowActionType);
			StartCoroutine(StopAction((int)nowActionType));
		}
		else{
			// With every slot busy input is given back at once.
			isInputUser = true;
			Debug.Log("RandomAction : All Bounce!! Bounce!!");
		}
	}
	
	/// <summary>
	/// Gives input back after waitTouchTime, but only if ActionEnd has not run in the meantime.
	/// </summary>
	IEnumerator StopAction(int index)
	{
		yield return new WaitForSeconds(waitTouchTime);
		
		if(isStart){
			isInputUser = true;
		}
	}
	
	/// <summary>
	/// Reports whether the slot is busy. An index outside Actions throws.
	/// </summary>
	public bool IsBounce(int index)
	{
		if(isBounceBalls[index]){
			return true;
		}
		
		return false;
	}
}
