/*
 * Runs a flower-picking round: SetFlowerEfg fills MAX_UI_FLOWER panel slots with flower prefabs,
 * MAX_CLEAR_FLOWER of them of the kind GameController.SuccessCount wants and the rest of other
 * kinds, each with a random material. While isTouchDrag is on, Update lets the player press a
 * flower, drag it and drop it; the drop is tested against an object tagged TargetPoint and
 * reported through GameController.IsSucceed. A correct drop copies the flower's material onto the
 * matching flower in the cloned vase and in the vase held by VaseController. Picking a flower
 * raises the panel, and lowering it with ActiveUIPanel(true) returns the flowers to their slots
 * and re-enables dragging.
 */
using UnityEngine;

public class UIController_e108_w4_2 : MonoBehaviour
{
	/// <summary>
	/// Marks an empty slot or that no flower is selected.
	/// </summary>
	private const int NON_VALUE = -1;
	public Camera GameCamera;
	public GameController_e108_w4_game2 GameController; 
	public GameObject[] flowerEfgs;
	public Material[] materialEfgs;
	public Transform[] pointFlowers;
	public GameObject[] UIFlowers;
	public GameObject handDrag;
	public GameObject effAppearFlower;

	/// <summary>
	/// Flower kind per slot, used as an index into flowerEfgs; UIMaterialIndexes holds each slot's
	/// material index.
	/// </summary>
	public int[] UIIndexes;
	public int[] UIMaterialIndexes;

	public bool isTouchDrag = false;
	private bool isMove = false;

	/// <summary>
	/// hit keeps the pressed flower for the whole drag, and MoveObject moves hit.transform; hit2
	/// only tests what lies under the pointer.
	/// </summary>
	private RaycastHit hit;
	private RaycastHit hit2;

	public int clearCount = 0;
	public GameObject VaseFlower_Selected;

	public int MAX_CLEAR_FLOWER = 3;
	public int MAX_UI_FLOWER = 6;

	/// <summary>
	/// Captured once in Start; both panel moves are offsets from it, so repeated calls do not add
	/// up.
	/// </summary>
	private Vector3 posUIPanelOrg = Vector3.zero;
	public float panelMoveY = 0.5f;
	
	public int selectFlower = NON_VALUE;
// Mouse 또는 Touch Input 유틸리티 클래스를 통해 가져오는 현재 터치 좌표 정보.
	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 currentMousePosition = Vector3.zero;
	private Vector3 posOrgFlower = Vector3.zero;
	
	public Vector3 scaleOrg_Vase = Vector3.zero;
	public float scaleRate_Vase = 1.2f;
	public float scaleMovingTime_Vase = 0.2f;
	/// <summary>
	/// Latch for ActiveScaleTargetPoint: true means the vase is not pulsing.
	/// </summary>
	bool isScaleStart = true;

	/// <summary>
	/// Indexed by GameController.SuccessCount, which must therefore be 0 to 2; the entries are
	/// child names looked up inside the vase.
	/// </summary>
	private string[] flowerName = new string[3] {"flower_e", "flower_f", "flower_g"};	
	private string[] flowerSubName = new string[3] {"e_flower_01", "f_flower_01", "g_flower_01"};	

	
	void Start()
	{
		// Sized from MAX_UI_FLOWER here, before SetFlowerEfg fills them.
		UIIndexes = new int[MAX_UI_FLOWER];
		UIFlowers = new GameObject[MAX_UI_FLOWER];
		UIMaterialIndexes = new int[MAX_UI_FLOWER];

		for(int i = 0 ;i < UIIndexes.Length ; i ++)
			UIIndexes[i] = NON_VALUE;

		SetFlowerEfg();
		
		isTouchDrag = false;
		isMove = false;
		
		posUIPanelOrg = transform.position;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(isTouchDrag)
		{
			OnTouchDrag();
			MoveObject();
		}
	}
	
	public void ActiveUIPanel(bool isActive)
	{
		// true lowers the panel by panelMoveY and false raises it; the flag reaches
		// OnCompleteMoveUI as isDown.
		if(isActive)
			iTween.MoveTo(gameObject, iTween.Hash("y", posUIPanelOrg.y - panelMoveY, "time", 0.6f,
			                                      "looptype", iTween.LoopType.none,
			                                      "easetype", iTween.EaseType.easeInOutQuad,
			                                      "oncomplete", "OnCompleteMoveUI",
			                                      "oncompleteparams", isActive,
			                                      "oncompletetarget", this.gameObject));
		else
			iTween.MoveTo(gameObject, iTween.Hash("y", posUIPanelOrg.y + panelMoveY, "time", 0.6f,
			                                      "looptype", iTween.LoopType.none,
			                                      "easetype", iTween.EaseType.easeInOutQuad,
			                                      "oncomplete", "OnCompleteMoveUI",
			                                      "oncompleteparams", isActive,
			                                      "oncompletetarget", this.gameObject));
		
	}
	
	private void OnCompleteMoveUI(bool isDown)
	{
		if(isDown)
		{
			
			// Each remaining flower goes back under the panel, at its slot point, with its
			// collider on; slots whose flower was destroyed test as null and are skipped.
			for(int i = 0 ; i < UIFlowers.Length ; i++)
			{
				if(UIFlowers[i] != null)
				{
					UIFlowers[i].transform.parent = transform;
					UIFlowers[i].GetComponent<BoxCollider>().enabled = true;
					
					UIFlowers[i].transform.position = pointFlowers[i].position;
				}
			}
			
			// Clears the selection and reopens dragging.
			selectFlower = NON_VALUE;
			ActiveTouchDrag();
		}
		else
		{ }
	}
	
	public void ActiveTouchDrag()
	{
		handDrag.SetActive(true);
		isTouchDrag = true;
	}
	
	public void SetFlowerEfg()
	{
		int rand = 0;
		int i = 0;
		int j = 0;
		bool existAnswerFlahs = false; 
		bool existEfg = false; 
		int[] clearFlashs = new int[MAX_CLEAR_FLOWER];

// Flower Clear or NonClear Index Setting
		for(i = 0 ;i < UIIndexes.Length ; i ++)
			UIIndexes[i] = NON_VALUE;

// Attached SelfFlower Index Setting
		for(i = 0 ;i < UIMaterialIndexes.Length ; i ++)
			UIMaterialIndexes[i] = Random.Range(0, materialEfgs.Length);

// Answer Flash Index Setting
		for(i = 0 ; i < clearFlashs.Length ; i ++)
		{
			// Draws distinct slots: a draw is kept only if the inner loop runs to j == i without
			// meeting an earlier pick. With 6 slots and SuccessCount 1, draws 4, 4 (rejected), 0,
			// 2 give slots 4, 0 and 2 kind 1.
			existAnswerFlahs = false;
			do
			{
				rand = Random.Range(0, MAX_UI_FLOWER);
				for(j = 0 ; j < i ; j ++)
				{
					if(rand == clearFlashs[j])
						break;
				}
				
				if(j == i)
					existAnswerFlahs = true;
			}
			while(!existAnswerFlahs);
			clearFlashs[i] = rand;
			
			UIIndexes[rand] = GameController.SuccessCount;
		}
		
		
		// Holds the previous wrong pick. Wrong kinds differ only from SuccessCount and from that
		// one, so 0, 2, 0 can occur, and at least one kind besides those two must exist for a draw
		// to be kept.
		int randCache = NON_VALUE;
		
		for( i = 0 ; i < UIIndexes.Length ; i ++)
		{
// Wrong Flash Index Setting
			if(UIIndexes[i] == NON_VALUE)
			{
				existEfg = false;
				do
				{
					rand = Random.Range(0, GameController.SUCCESS_MAX);
					if(rand != GameController.SuccessCount && rand != randCache)
					{
						existEfg = true;
						randCache = rand;
					}
				}
				while(!existEfg);
				UIIndexes[i] = rand;
			}
			
// Flash Object Clear And Instantiate
			if(UIFlowers[i] != null)
				DestroyObject(UIFlowers[i]);
		
			// The slot's previous flower is destroyed above; the new one is cloned from flowerEfgs
			// by its kind, so flowerEfgs needs an entry for every kind below SUCCESS_MAX.
			UIFlowers[i] = Instantiate(flowerEfgs[UIIndexes[i]], pointFlowers[i].position, flowerEfgs[UIIndexes[i]].transform.rotation) as GameObject;
			// The prefab needs a child named like the prefab itself, and that child's mesh gets
			// the slot's random material.
			UIFlowers[i].transform.FindChild(flowerEfgs[UIIndexes[i]].name).GetComponent<MeshRenderer>().material = materialEfgs[UIMaterialIndexes[i]];
			UIFlowers[i].transform.parent = transform;

// 검사
		clearCount = 0;
		}
	}
	
	private void OnTouchDrag()
	{
		// A new press is handled only while no drag is running.
		if(!isMove && TouchAndDrag.IsTouchDown())
		{
			Ray ray = GameCamera.ScreenPointToRay(TouchAndDrag.GetScreenPoint());  // Input.mousePosition
			if(Physics.Raycast(ray, out hit))
			{
				// Presses while timeScale is 0 are ignored.
				if(Time.timeScale == 0)
					return;
				Debug.Log("CheckTouchInput :: Ray hit object=" + hit.transform.gameObject);
				
				if(hit.transform.gameObject.CompareTag("CollisionBox"))
				{
					for(int i = 0 ; i < UIFlowers.Length ; i++)
					{
						if(hit.transform.gameObject == UIFlowers[i])
						{
							Debug.Log("SelectFlower :: ~~~~~~~~~~~~~~~~~~~~~index=" + i + "PrevSelect index=" + selectFlower);
							if(selectFlower != NON_VALUE)
							{
							}
							GameController.sndClick.Play();
							
							// Remembers the picked flower, lifts it out of the panel and raises
							// the panel.
							selectFlower = i;
							posOrgFlower = UIFlowers[i].transform.position; 
							
							// Reparenting to the panel's parent keeps the flower in place while
							// the panel slides away.
							UIFlowers[i].transform.parent = transform.parent; 
							// With its collider off, raycasts during the drag pass through the
							// flower to whatever lies under it, such as the TargetPoint.
							UIFlowers[i].GetComponent<BoxCollider>().enabled = false;
							
							ActiveUIPanel(false);
							
							// Both positions start at the press point, so the first MoveObject
							// step moves nothing.
							lastMousePosition = TouchAndDrag.GetScreenPoint();
							currentMousePosition = TouchAndDrag.GetScreenPoint();
							isMove = true;
						
							isScaleStart = true;
						}
					}

					// A CollisionBox that is not a panel flower leaves nothing selected.
					if(!isMove)
						selectFlower = NON_VALUE;
				}
// CollisionBox가 아니예요.					
				else
				{
					selectFlower = NON_VALUE;
				}
			}
		}
// 완료.. 판단 Node
		if( isMove && TouchAndDrag.IsTouchUp())
		{
			// On release, whatever lies under the pointer decides: a TargetPoint tag counts as a
			// drop on target, anything else or nothing as a miss.
			Ray ray = Camera.main.ScreenPointToRay(TouchAndDrag.GetScreenPoint());	
// Physics.Raycast()는 설정된 Ray 위치에서 Collision 체크를 하여 True/False를 반환합니다.
			if(Physics.Raycast(ray, out hit2))
			{
				Debug.Log("MoveObject Flower :: hit GameObject = " + hit2.transform.gameObject);	
				if(hit2.transform.gameObject.CompareTag("TargetPoint"))
				{	IsSelected(true);	}
				else
				{	IsSelected(false);	}
			}
			else
			{	IsSelected(false);	}
			
			// Every release ends the drag and stops any vase pulse.
			isMove = false;
			ActiveScaleTargetPoint(false);
		}
	}


	private void MoveObject()
	{
		if(isMove)
		{
			// Moves the flower by the world distance between the last and current pointer
			// positions, both taken at the flower's own screen depth so it stays in its plane.
			hit.transform.position += 
				(GameCamera.ScreenToWorldPoint(new Vector3(currentMousePosition.x, currentMousePosition.y,
				                                           GameCamera.WorldToScreenPoint(hit.transform.position).z)) -
				 GameCamera.ScreenToWorldPoint(new Vector3(lastMousePosition.x, lastMousePosition.y,
				                                           GameCamera.WorldToScreenPoint(hit.transform.position).z)));

			lastMousePosition = currentMousePosition;
			// The new pointer position is read after the move, so each frame applies the previous
			// frame's motion.
			currentMousePosition = TouchAndDrag.GetScreenPoint();

			// Hovering over a TargetPoint starts the vase pulse; anything else stops it.
			Ray ray = Camera.main.ScreenPointToRay(TouchAndDrag.GetScreenPoint());	
			if(Physics.Raycast(ray, out hit2))
			{
				if(hit2.transform.gameObject.CompareTag("TargetPoint"))
				{ ActiveScaleTargetPoint(true); }
				else
				{ ActiveScaleTargetPoint(false); }
			}
			else
			{
				ActiveScaleTargetPoint(false);
			}

		}
	}

	private void ActiveScaleTargetPoint(bool isActive)
	{
		if(isActive)
		{
			// The latch starts the pulse once per entry instead of every frame; it ping-pongs
			// between the original scale and scaleRate_Vase times it, e.g. 1.2x, over
			// scaleMovingTime_Vase seconds.
			if(isScaleStart)
			{
				isScaleStart = false;
				Debug.Log("ActiveScaleTargetPoint : Begin~~~~~~~~~~~~");
				iTween.ScaleTo(GameController.cloneVase, iTween.Hash("scale", new Vector3(scaleOrg_Vase.x * scaleRate_Vase, scaleOrg_Vase.y * scaleRate_Vase, scaleOrg_Vase.z * scaleRate_Vase ),
				                                                     "time", scaleMovingTime_Vase,
				                                                     "looptype", iTween.LoopType.pingPong));
			}
		}
		else
		{
			// On leaving, the vase snaps back to scaleOrg_Vase with a near-instant tween.
			if(!isScaleStart)
			{
				isScaleStart = true;
				Debug.Log("ActiveScaleTargetPoint : End End~~~~~~~~~~~~");
				iTween.ScaleTo(GameController.cloneVase, iTween.Hash("scale", scaleOrg_Vase,
				                                                     "time", 0.01f,
				                                                     "looptype", iTween.LoopType.none));	
			}
		}
	}
	
	
	private void IsSelected(bool isTargetPoint)
	{
		if(isTargetPoint)
		{
			// Dragging stops after every drop; OnCompleteMoveUI switches it on again once the
			// panel comes down.
			isTouchDrag = false;
			
			// Only a flower whose kind equals the current SuccessCount counts as correct.
			if(UIIndexes[selectFlower] == GameController.SuccessCount)
			{
				DestroyObject(UIFlowers[selectFlower]);
				
								Transform findFlower = GameController.cloneVase.transform.FindChild(flowerName[GameController.SuccessCount]);
				
				GameObject cloneEffAppearFlower = Instantiate(effAppearFlower) as GameObject;
				cloneEffAppearFlower.SetActive(true);
								
				// Counted before the lookup, so the first correct flower enables child flower_01,
				// the second flower_02, and so on.
				clearCount ++;
				VaseFlower_Selected = findFlower.FindChild("flower_0" + clearCount).gameObject;
				// The dragged flower's random material is copied onto the vase flower.
				VaseFlower_Selected.transform.FindChild(flowerSubName[GameController.SuccessCount]).GetComponent<MeshRenderer>().material = materialEfgs[UIMaterialIndexes[selectFlower]];
				VaseFlower_Selected.SetActive(true);
				// The same material goes onto the matching flower under the vase held by
				// GameController.VaseController, so the choice is kept there as well.
				Transform findVase = GameController.VaseController.scriptVase.VaseEFGs[GameController.SuccessCount].transform.FindChild(flowerName[GameController.SuccessCount]).FindChild("flower_0" + clearCount);
				findVase.FindChild(flowerSubName[GameController.SuccessCount]).GetComponent<MeshRenderer>().material = materialEfgs[UIMaterialIndexes[selectFlower]];
				GameController.IsSucceed(true, true);
				
				selectFlower = NON_VALUE;
			}
			else
			{
				// A wrong kind on target keeps the flower and its selection; IsSucceed gets
				// (false, true).
				GameController.IsSucceed(false, true);
			}
		}
		else
		{
			isTouchDrag = false;
			// A drop off target reports (false, false).
			GameController.IsSucceed(false, false);
		}
	}
}
