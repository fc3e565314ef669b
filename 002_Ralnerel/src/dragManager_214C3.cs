/*
 * Runs a pizza-topping drag game. Clicking a dish tagged "Player" picks the next unplaced topping
 * from the array chosen by the dish name, and DragMove then makes that topping follow the mouse
 * raycast point each frame. On release, the topping is either set onto the pizza and parented to
 * it, if a trigger on this GameObject has reported contact, or sent back to where it started.
 * Clicking the cheese case forwards ActionStart to it, and clicking the complete icon after at
 * least one pick-up ends the step. A countdown shows hint effects whenever waitTime passes with no
 * interaction; ClickEnable and ClickDisable gate both input and countdown.
 */
using UnityEngine;

public class dragManager_214C3 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Enables the idle countdown, separately from bStart, which enables input.
	/// </summary>
	private bool bTime;
	private float limitTime;
	/// <summary>
	/// Next index to use in tomato, mushroom and pimento; each advances only when a topping of that
	/// kind is placed.
	/// </summary>
	private int turnCnt_to;
	private int turnCnt_mu;
	private int turnCnt_pi;
	/// <summary>
	/// Counts drag starts, not placements, so a failed drop still unlocks the complete icon.
	/// </summary>
	private int cnt;
	private bool bDragState;
	/// <summary>
	/// Set and cleared by this object's trigger callbacks; read on mouse release and reset after
	/// each drop.
	/// </summary>
	private bool bSuccess;
	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	private Vector3 curScreenPos;
	private Vector3 touchPos;
	private Vector3 targetPos;
	private Vector3 targetOriginPos;
	private GameObject hitObj;
	private GameObject clone;
	private GameObject[] foods;


	public Camera cam;
	public bool bStart;
	public float waitTime = 5f;
	/// <summary>
	/// Placement offset in z above the pizza. Each placed topping adds toppingCnt first, so with
	/// the defaults the first sits at pizza z + 0.147 and the second at + 0.144.
	/// </summary>
	public float topHeight = 0.15f;
	public float toppingCnt = -0.003f;

	public GameObject[] tomato;
	public GameObject[] mushroom;
	public GameObject[] pimento;
	public GameObject successEff;
	public GameObject waitHandEff;
	public GameObject waitDialog;
	public GameObject successDialog;
	public GameObject pizza;

	public AudioSource clickSE;

	void Start () {
		limitTime = waitTime;
	}

	void Update () {
		if(bStart){
			InputListener();
		}
		if(bTime){
			TimeCheck();
		}
	}

	void InputListener () {
		if(Input.GetMouseButtonDown(0)){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				if(hit.transform.gameObject.tag == "Player"){
					if(!bDragState){
						clickSE.Play();
						// Any handled click restarts the idle countdown.
						limitTime = waitTime;
						bDragState = true;
						waitHandEff.SetActive(false);
						hitObj = hit.transform.gameObject;
						hitOriginPos = hitObj.transform.position;
						targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
						targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
	
						// The dish name selects which topping array the drag applies to; a dish
						// with any other name leaves targetOriginPos from the previous drag.
						if(hitObj.name == "dish_003_1"){
							targetOriginPos = tomato[turnCnt_to].transform.position;
						}
						else if(hitObj.name == "dish_003_2"){
							targetOriginPos = mushroom[turnCnt_mu].transform.position;
						}
						else if(hitObj.name == "dish_003_3"){
							targetOriginPos = pimento[turnCnt_pi].transform.position;
						}
						
						targetPos = targetOriginPos;
						// DragMove keeps the dragged topping at this z, one unit lower than its
						// resting spot, while x and y follow the ray.
						targetPos.z = targetPos.z - 1;
						cnt++;
					}
				}
				if(hit.transform.gameObject.name == "cheese_case_001"){
					if(!bDragState){
						clickSE.Play();
						limitTime = waitTime;
						waitHandEff.SetActive(false);
						// DontRequireReceiver means that clicking the case raises no error if it
						// has no ActionStart handler.
						hit.transform.gameObject.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					}
				}
				if(hit.transform.gameObject.name == "UI_icon_complete"){
					// Ignored until at least one topping has been picked up.
					if(!bDragState && cnt >= 1){
						clickSE.Play();
						limitTime = waitTime;
						waitHandEff.SetActive(false);
						SuccessAction();						
					}

				}
			}
		}

		if(Input.GetMouseButtonUp(0)){
			if(bDragState){
				bDragState = false;
				if(bSuccess){
					topHeight = topHeight + toppingCnt;		
					if(hitObj.name == "dish_003_1"){
						tomato[turnCnt_to].transform.position = new Vector3(tomato[turnCnt_to].transform.position.x, tomato[turnCnt_to].transform.position.y, pizza.transform.position.z + topHeight);
						clone = Instantiate(successEff, tomato[turnCnt_to].transform.position, Quaternion.Euler(270, 0, 0)) as GameObject;					
						tomato[turnCnt_to].transform.parent = pizza.transform;
						// Once the index reaches the array length, the dish collider is turned
						// off. Rays then stop hitting that dish, so the index is never used at
						// Length.
						if(turnCnt_to < tomato.Length){
							turnCnt_to++;
						}
						if(turnCnt_to == tomato.Length){
							hitObj.collider.enabled = false;
						}
					}
					else if(hitObj.name == "dish_003_2"){
						mushroom[turnCnt_mu].transform.position = new Vector3(mushroom[turnCnt_mu].transform.position.x, mushroom[turnCnt_mu].transform.position.y, pizza.transform.position.z + topHeight);
						clone = Instantiate(successEff, mushroom[turnCnt_mu].transform.position, Quaternion.Euler(270, 0, 0)) as GameObject;
						mushroom[turnCnt_mu].transform.parent = pizza.transform;
						if(turnCnt_mu < mushroom.Length){
							turnCnt_mu++;
						}
						if(turnCnt_mu == mushroom.Length){
							hitObj.collider.enabled = false;
						}
					}
					else if(hitObj.name == "dish_003_3"){
						pimento[turnCnt_pi].transform.position = new Vector3(pimento[turnCnt_pi].transform.position.x, pimento[turnCnt_pi].transform.position.y, pizza.transform.position.z + topHeight);
						clone = Instantiate(successEff, pimento[turnCnt_pi].transform.position, Quaternion.Euler(270, 0, 0)) as GameObject;
						pimento[turnCnt_pi].transform.parent = pizza.transform;
						if(turnCnt_pi < pimento.Length){
							turnCnt_pi++;
						}
						if(turnCnt_pi == pimento.Length){
							hitObj.collider.enabled = false;
						}
					}
					// clone keeps the last spawned effect, so after the first success this check
					// passes on every later success too.
					if(clone != null){
						clone.SetActive(true);
					}				
				}
				else{
					// A drop with no trigger contact puts the topping back at the position
					// recorded when the drag began.
					if(hitObj.name == "dish_003_1"){
						tomato[turnCnt_to].transform.position = targetOriginPos;
					}
					else if(hitObj.name == "dish_003_2"){
						mushroom[turnCnt_mu].transform.position = targetOriginPos;
					}
					else if(hitObj.name == "dish_003_3"){
						pimento[turnCnt_pi].transform.position = targetOriginPos;
					}
				}
				bSuccess = false;
			}
		}
		// Runs every listened frame once any dish has been picked; DragMove returns at once when
		// no drag is active.
		if(hitObj != null)
			DragMove();
	}

	void DragMove () {
		if(bDragState){
			limitTime = waitTime;
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// The ray may land on any collider within 100 units. Only its x and y are used, and if
			// it hits nothing the topping stays where it was this frame.
			if(Physics.Raycast(ray, out hit, 100)){
				curScreenPos = new Vector3(hit.point.x, hit.point.y, targetPos.z);

				if(hitObj.name == "dish_003_1"){
					tomato[turnCnt_to].transform.position = curScreenPos;
				}
				else if(hitObj.name == "dish_003_2"){
					mushroom[turnCnt_mu].transform.position = curScreenPos;
				}
				else if(hitObj.name == "dish_003_3"){
					pimento[turnCnt_pi].transform.position = curScreenPos;
				}
			}
		}
	}

	/// <summary>
	/// Same as DragMove, except it still writes the last stored curScreenPos when the raycast
	/// misses.
	/// </summary>
	void DragMove2 () {
		if(bDragState){
			limitTime = waitTime;
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)){
				curScreenPos = new Vector3(hit.point.x, hit.point.y, targetPos.z);
			}
			if(hitObj.name == "dish_003_1"){
				tomato[turnCnt_to].transform.position = curScreenPos;
			}
			else if(hitObj.name == "dish_003_2"){
				mushroom[turnCnt_mu].transform.position = curScreenPos;
			}
			else if(hitObj.name == "dish_003_3"){
				pimento[turnCnt_pi].transform.position = curScreenPos;
			}
		}
	}

	void OnTriggerEnter () {
		bSuccess = true;
	}

	void OnTriggerExit () {
		bSuccess = false;
	}

	/// <summary>
	/// Deactivating this GameObject also stops its Update, so input and countdown end with it.
	/// </summary>
	void SuccessAction () {
		bTime = false;
		waitHandEff.SetActive(false);
		successDialog.SetActive(true);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides every object tagged "CollisionBox" and keeps the pizza, with its parented toppings,
	/// alive across scene loads.
	/// </summary>
	void SaveObj () {
		foods = GameObject.FindGameObjectsWithTag("CollisionBox");
		foreach(GameObject food in foods){
			food.SetActive(false);
		}
		DontDestroyOnLoad(pizza.gameObject);
	}
	/// <summary>
	/// Resetting limitTime after it fires makes the hint reappear every waitTime seconds until
	/// input arrives.
	/// </summary>
	void TimeCheck () {
		limitTime -= Time.deltaTime;
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			waitHandEff.SetActive(true);
			waitDialog.SetActive(true);
		}
	}

	void ClickEnable () {
		bStart = true;
		bTime = true;
	}
	void ClickDisable () {
		bStart = false;
		bTime = false;
	}
}
