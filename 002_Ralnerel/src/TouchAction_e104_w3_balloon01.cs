/*
 * ActionStart moves each Actions_start object over MoveTime to the position of the Actions_End
 * entry with the same index, and it turns on tap input. A tap on a TargetPoint-tagged start object
 * spawns a touch effect and a second effect just above it, then hides the object and turns off its
 * collider. When the first move finishes, every start object is shown and made tappable again.
 * ActionEnd stops input, and ActionEndScene picks an end-scene object from the SaveData clear
 * count.
 */
using UnityEngine;

public class TouchAction_e104_w3_balloon01 : MonoBehaviour {
	public GameObject[] Actions_start;
	public GameObject[] Actions_End;
	
	public GameObject effectTouch;
	public AudioSource sndTouch;
	public GameObject effectActionPang;
	
	public float MoveTime;
	
	private bool isStart;
	
	private bool isActiveStart;
	private bool isInputUser;
	
	private int actionCount;
	
	private RaycastHit hit;
	
	private Vector3[] posStart;
	private Vector3[] posEnd;
	
	public GameObject[] LoadScene;
	
	// Use this for initialization
	void Start () {
		isStart = false;
		isActiveStart = false;
		isInputUser = false;
		
		// Actions_End needs at least as many entries as Actions_start, since the loop reads it by
		// the same index.
		posStart = new Vector3[Actions_start.Length];
		posEnd = new Vector3[Actions_End.Length];
		
		for(int i=0; i<Actions_start.Length; i++){
			posStart[i] = Actions_start[i].transform.position;
			posEnd[i] = Actions_End[i].transform.position;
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
					
						if(Time.timeScale == 0)
							return;
					
						if(hit.transform.gameObject.CompareTag("TargetPoint")){
							
							// Turning off the collider keeps a hidden object from being hit again.
							// Taps never turn input off here.
							for(int i=0; i<Actions_start.Length; i++){
								if(hit.transform.gameObject == Actions_start[i]){
									GameObject effecthit = Instantiate(effectTouch, hit.transform.position, Quaternion.identity) as GameObject;
									effecthit.SetActive(true);
									sndTouch.Play();
									
									Vector3 pos = hit.transform.position;
									// Places the second effect 0.3 units above the hit object.
									pos.y += 0.3f;
									GameObject effectAction = Instantiate(effectActionPang, pos, Quaternion.identity) as GameObject;
									effectAction.SetActive(true);
									
									Actions_start[i].GetComponent<BoxCollider>().enabled = false;
									Actions_start[i].GetComponent<MeshRenderer>().enabled = false;
								}
							}
						}	
					}
				}
			}
		}
	}
	
	private void ActionStart()
	{
		
		Debug.Log("ActionStart............");
		isStart = true;
		isInputUser = true;
		
		for(int i=0; i<Actions_start.Length; i++){
			// Only the first tween carries the oncomplete callback, so CompleteClearObject runs
			// once when that move ends. Since all moves share MoveTime, they end together.
			if(i==0){
				iTween.MoveTo(Actions_start[i], iTween.Hash("position", posEnd[i], "time", MoveTime, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "CompleteClearObject", "oncompletetarget", gameObject));
			}
			else{
				iTween.MoveTo(Actions_start[i], iTween.Hash("position", posEnd[i], "time", MoveTime, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutSine));
			}
		}
	}
	
	/// <summary>
	/// Restores the collider and renderer on every object, including any tapped during the move.
	/// </summary>
	private void CompleteClearObject()
	{
		for(int i=0; i<Actions_start.Length; i++){
			Actions_start[i].GetComponent<BoxCollider>().enabled = true;
			Actions_start[i].GetComponent<MeshRenderer>().enabled = true;
		}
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
		
		// A count of 0 or 1 uses LoadScene[0]; otherwise the index is clearCount-1.
		if(clearCount == 0){
			LoadScene[0].SetActive(true);
		}
		else{
			LoadScene[clearCount-1].SetActive(true);
		}
		
		Debug.Log ("Load End Scene............clearCount="+clearCount);
	}
}
