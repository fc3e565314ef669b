/*
 * Makes one leaf or ladybug tappable for GameController_e203_w4_1, whose flags decide when input
 * and shaking are allowed. A click on the object slides it toward endZone, and the rest then runs
 * on fixed timers: the clear sound at 0.5 s, then CheckMoveBug, disabling and a 1 s fade at 1 s,
 * then ClearTrain_ToLeaf at 2 s. FixedUpdate wiggles the leaf while the controller's shake window
 * is open and its index is among the ones picked.
 */
using UnityEngine;
using System.Collections;

public class DragAction_e203_w4_1 : MonoBehaviour
{
	public GameObject parentTrain;
	public GameObject endZone;
	
	private GameController_e203_w4_1		GameController;
	
	private GameObject enableObject;
	private Vector3 originPos = Vector3.zero;
	private AudioSource sndLeafClear;
	private AudioSource sndLeafActive;
	private AudioSource sndLeafFail;
	
	private int leafNumber;
	private int trainNumber;
	private bool isMove;
	private bool isTargetPoint;
	private bool isDisable;
	private bool isLadyBug;
	private bool isLarger_TargetPoint = true;
	private Quaternion leafAngle;
	private float waitTime;
	private int waitCount;
	private int waitIndex;
	
	private readonly float leafRotate = 30.0f;
	private readonly float SHAKE_TIME_GAP = 0.3f;
	private readonly int SHAKE_MAX = 3;
	
	private RaycastHit hit;
	
	private bool isClearFirst_Leaf;
	
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
		GameController			= GameObject.Find("GameController").GetComponent<GameController_e203_w4_1>();
		
		enableObject 			= this.gameObject;
		originPos 				= enableObject.transform.localPosition;
		
		// The last '_' part is read as a 1-based number, so a name ending in _3 gives leafNumber
		// 2. Names containing "ladybug" get -1, which the controller turns into a gimmick dialog.
		// int.Parse throws if the part is not numeric.
		string[] name			= enableObject.name.Split('_');
		if (!enableObject.name.Contains("ladybug")
			&& name[name.Length-1] != null && name[name.Length-1] != string.Empty)
		{
			leafNumber			= int.Parse(name[name.Length-1]) - 1;
		}
		else
		{
			Debug.Log("LeafNumber is Null or Space.....");
			leafNumber			= -1;
		}
		
		// The parent train follows the same rule, so a trailing _1 gives trainNumber 0, and each
		// instance also writes this into the controller's nowTrainNumber.
		name					= parentTrain.name.Split('_');
		
		trainNumber				= int.Parse(name[name.Length-1]) - 1;
		sndLeafClear			= GameObject.Find("snd_leafTouchClear").GetComponent<AudioSource>();
		sndLeafActive			= GameObject.Find("snd_leafTouchActvie").GetComponent<AudioSource>();
		sndLeafFail				= GameObject.Find("snd_leafTouchFail").GetComponent<AudioSource>();
		
		isTargetPoint			= false;
		isMove					= false;
		isDisable				= false;
		isLadyBug				= false;
		
		leafAngle				= enableObject.transform.localRotation;
		
		waitTime				= 0.0f;
		waitIndex				= 0;
		waitCount				= 0;
		
		GameController.nowTrainNumber = trainNumber;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (isDisable)
			return;
		
		CheckInput();
		MoveObject();
	}
	
	void FixedUpdate()
	{
		if (isDisable)
			return;
		
		if (GameController.isWait_ShakeLeaves)
		{
			bool equel = false;
			for (int i=0; i < GameController.MAX_SHAKE; i++)
			{
				if (leafNumber == GameController.leavesShakeNo[i])
				{
					equel = true;
				}
			}
			
			// waitCount runs 0 to 3 before this test fails, so a leaf shakes at most four times
			// per window.
			if (equel && waitCount <= SHAKE_MAX)
			{
				CheckActiveItem();
			}
		}
		else
		{
			// Between windows the shake phase resets, so the next window starts unrotated.
			waitTime			= 0.0f;
			waitIndex			= 0;
			waitCount			= 0;
		}
	}
	
	
	
	#region CheckActiveItem
	private void CheckActiveItem()
	{
		waitTime				+= Time.fixedDeltaTime;
		
		// One cycle works like this. At 0.3 s the leaf turns by the stored angles plus leafRotate
		// (30) on z, relative to its current rotation, and at 0.6 s it snaps back to leafAngle.
		// Four cycles take about 2.4 s, which fits inside the controller's 3 s window.
		if (waitTime >= SHAKE_TIME_GAP && waitIndex == 0)
		{
			waitIndex 			= 1;
			enableObject.transform.Rotate(leafAngle.x, leafAngle.y, leafAngle.z + leafRotate);
		}
		else if (waitTime >= SHAKE_TIME_GAP * 2 && waitIndex == 1 )
		{
			enableObject.transform.localRotation = leafAngle;
			
			waitTime			= 0.0f;
			waitIndex			= 0;
			waitCount++;
		}
	}
	#endregion CheckActiveItem
	
	#region CheckInput
	private void CheckInput()
	{
		if (!GameController.isInputUser)
			return;
		
		// isTargetPoint is never cleared, so a leaf can be picked only once. Every leaf runs this
		// raycast, and hits on other Big_leaf_ objects are left to their own leaf, so they don't
		// play the fail clip here.
		if (!isTargetPoint && Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit))
			{
				if (Time.timeScale == 0.0f)
					return;
				
				if (hit.transform.gameObject.name == enableObject.name)
				{
					isTargetPoint		= true;
					isMove				= true;
					
					GameController.DeActiveEffHand();
					
					sndLeafActive.Play();
				}
				else if (!hit.transform.gameObject.name.Contains("Big_leaf_"))
				{
					sndLeafFail.Play();
				}
			}
			else
			{
				sndLeafFail.Play();
				Debug.Log("NoHit....");
			}
		}
	}
	#endregion CheckInput
	
	#region MoveObject
	private void MoveObject()
	{
		if (isMove && !isLadyBug)
		{
			// The leaf moves at most smoothDeltaTime/2 per frame, about half a unit per second.
			// ClearLeaf disables it after 1 s, so it travels roughly half a unit unless endZone is
			// nearer.
			enableObject.transform.position = Vector3.MoveTowards(enableObject.transform.position, 
																  endZone.transform.position, Time.smoothDeltaTime/2.0f);
			
			if (enableObject.transform.position == endZone.transform.position)
			{
				Debug.Log("endZone Moved~~~~~~~");
				isMove				= false;
			}
			
			// This flag makes the two clear coroutines start only once, on the first moving frame.
			if (!isClearFirst_Leaf )
			{
				isClearFirst_Leaf	= true;
				StartCoroutine(ClearLeaf_Sound());
				StartCoroutine(ClearLeaf());
			}
		}
	}
	
	// Touch Leaf Clear
	private IEnumerator ClearLeaf()
	{
		yield return new WaitForSeconds(1.0f);
		
		// The isDisable set below stops Update and FixedUpdate for this leaf from here on.
		GameController.CheckMoveBug(trainNumber, leafNumber);
		
		isMove					= false;
		isDisable				= true;
		
		iTween.FadeTo(enableObject, iTween.Hash("a", 0.0f, "time", 1.0f));
		
		StartCoroutine(DisableObject());
	}
	
	private IEnumerator ClearLeaf_Sound()
	{
		yield return new WaitForSeconds(0.5f);
		sndLeafClear.Play();
	}
	#endregion MoveObject
	
	private IEnumerator DisableObject()
	{
		yield return new WaitForSeconds(1.0f);
		
		Debug.Log("DisableObject :: EableObject=" + enableObject);
		// The controller updates its counts and dialogs only after the fade has finished.
		GameController.ClearTrain_ToLeaf(trainNumber, leafNumber);
	}
}
