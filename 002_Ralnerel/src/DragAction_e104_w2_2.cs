/*
 * Makes this object a draggable piece. A press that raycasts onto it starts a drag, and the piece
 * then follows the pointer. While dragging over objects tagged "CollisionBox", it reports an index
 * to GameController.IsTargetZon. Releasing over such a box hands that box to
 * GameController.SelectedConstellation; releasing anywhere else snaps the piece back to
 * GameController.TargetPoint. The game controller later answers through CheckTargetPoint, which
 * runs iTween moves and child activations. It then waits for the StartFoundEffect and
 * InActiveFadeObject messages, the same names FadeInOut sends to its returnObject.
 * InActiveFadeObject sets isComplete, which ends all input for this piece.
 */
using UnityEngine;
using System.Collections;

public class DragAction_e104_w2_2 : MonoBehaviour
{
	private enum TARGET_TYPE : byte {
		TouchWait		= 0,
		Find			= 1,
		CompleteEffect	= 2,
		CompleteImage	= 3,
		FoundEffect		= 4,
	}
	
	private const float SCALE_LARGE_SIZE = 1.3f;
	public Camera cam;
	public GameController_e104_w2_2 GameController;
	public GameObject targetObject;					// 정답 오브젝트...
	
	/// <summary>
	/// Five slots indexed by the TARGET_TYPE values 0 to 4; each reader below uses a fixed slot.
	/// </summary>
	public GameObject[] targetObject_Children = new GameObject[5];
	
	public GameObject enableObject;
	public GameObject hitObject;
	/// <summary>
	/// Shared by every raycast in CheckInput and MoveObject; each cast overwrites it.
	/// </summary>
	private RaycastHit hit;
	
	private string objectName = string.Empty;
	private Vector3 originPos = Vector3.zero;
	private Vector3 originalScale = Vector3.zero;
	private Vector3 largeScale = Vector3.zero;
	private Vector3 smallScale = Vector3.zero;
	private Color yellowColor	= new Color(1.0f, 0.918f, 0.0f, 0.25f);

	public GameObject effectTouchWait;				// 클릭대기 이펙트...
	public GameObject effectMove;					// 이동시 이펙트...
	public AudioSource soundClick;
	public AudioSource soundFindOk;
	public AudioSource soundFindFail;
	public AudioSource soundBkFail;						// 별자리 바깥쪽...
	private float dragPosZ = 0.0f;
	private bool isMove;
	private bool isTouch;
	private bool isComplete;
	private int objectIndex;
	/// <summary>
	/// Last hover value passed to IsTargetZon: 0, 1 or 2 for the three known box names, -1 for any
	/// other name.
	/// </summary>
	private int index;
	
	private void Start()
	{
		enableObject			= this.gameObject;
		originPos				= enableObject.transform.localPosition;
		originalScale			= enableObject.transform.localScale;
		largeScale				= originalScale * SCALE_LARGE_SIZE;
		smallScale				= originalScale * 0.5f;
		// The name must contain an underscore, and its second part must be an integer. For
		// example, "star_3" gives objectName "3" and objectIndex 3. A name with no underscore
		// throws IndexOutOfRangeException; a non-numeric second part throws FormatException.
		string[] name			= enableObject.name.Split('_');
		objectName				= name[1];
		objectIndex				= int.Parse(objectName);

		isMove					= false;
		isTouch					= false;
		isComplete				= false;
	}

	private void Update()
	{
		if(!GameController.isInputUser || isComplete)
			return;

		// Input is read before moving, so a press and the first drag step happen in the same
		// frame.
		CheckInput();

		this.MoveObject();
	}
	
	private void FixedUpdate()
	{
		if(isComplete)
			return;
	}

	/// <summary>
	/// On touch down, the collider is turned off so that MoveObject's raycasts pass through the
	/// dragged piece to the box underneath. On touch up, collider and scale are restored. Once
	/// isComplete is set this does nothing, so a finished piece keeps its last scale and a disabled
	/// collider.
	/// </summary>
	private void CheckActiveItem(bool isActive)
	{
		if(isComplete)
			return;

		if(isActive)
		{
			CheckEffectMove(true);
			enableObject.GetComponent<BoxCollider>().enabled	= false;

			// With originalScale (1,1,1), the piece is shown at (1.3,1.3,1.3) while held.
			enableObject.transform.localScale	= originalScale * SCALE_LARGE_SIZE;
			
			Debug.Log("CheckActiveItem TouchDown : Scale=" + enableObject.transform.localScale);
			isTouch				= true;
		}
		else
		{
			CheckEffectMove(false);
			enableObject.GetComponent<BoxCollider>().enabled	= true;
			
			enableObject.transform.localScale	= originalScale;
			
			Debug.Log("CheckActiveItem TouchUp : Scale=" + enableObject.transform.localScale);
			
			isTouch				= false;
		}
	}
	
	private void CheckWaitTouch(bool isActive)
	{
		if(isComplete)
			return;
		effectTouchWait.SetActive(isActive);
	}

	private void CheckEffectMove(bool isActive)
	{
		if(isComplete)
		{
			if(effectMove.activeSelf) {
				effectMove.SetActive(false);
			}

			return;
		}
		
		effectMove.SetActive(isActive);
	}
	
	/// <summary>
	/// Switches the TouchWait child only while the CompleteEffect child is inactive, with length
	/// and null guards around the indexing.
	/// </summary>
	private void CheckEffectStar(bool isActive)
	{
		if(targetObject_Children.Length > (int)TARGET_TYPE.CompleteEffect)
		{
			if(!targetObject_Children[(int)TARGET_TYPE.CompleteEffect].activeSelf)
			{
				if(targetObject_Children.Length > (int)TARGET_TYPE.TouchWait)
					if (targetObject_Children [(int)TARGET_TYPE.TouchWait] != null)
						targetObject_Children [(int)TARGET_TYPE.TouchWait].SetActive (isActive);		// TouchWait
			}
		}
	}
	
	private void CheckInput()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast(ray, out hit) )
			{
				// A hit while time is paused (timeScale 0) is ignored, so no drag starts.
				if(Time.timeScale == 0)
					return;

				if(hit.transform.gameObject == enableObject)
				{
					isMove				= true;

					GameController.DeActiveEffHand_Drag();
					soundClick.Play();
					CheckActiveItem(true);
					Debug.Log("CheckButtonDown :: " + enableObject.name);
				}
			}
		}

		// Up...
		if(isMove)
		{
			if(Input.GetMouseButtonUp(0))
			{
				Ray ray = cam.ScreenPointToRay( Input.mousePosition );
				if( Physics.Raycast(ray, out hit) )
				{
					hitObject			= hit.transform.gameObject;
					// Only a CollisionBox drop is passed on; in both outcomes IsTargetZon(false,
					// 99) clears the hover state.
					if(hitObject.CompareTag("CollisionBox"))
					{
						GameController.SelectedConstellation(hitObject);
						GameController.IsTargetZon(false, 99);
					}
					else
					{
						Debug.Log("CheckButtonUp :: Not Constellation hitObject =" + hitObject);
						soundBkFail.Play();
						enableObject.transform.localPosition	= GameController.TargetPoint.position;
						CheckActiveItem(false);
						GameController.IsTargetZon(false, 99);
					}
				}
				else
				{
					Debug.Log("CheckButtonUp :: NoHit");
					soundBkFail.Play();

					enableObject.transform.localPosition	= GameController.TargetPoint.position;
					CheckActiveItem(false);
					GameController.IsTargetZon(false, 99);
				}

				isMove	= false;
			}
		}
	}
	
	
	private void MoveObject()
	{
		if(isMove)
		{
			Vector3 screenPos			= Input.mousePosition;
			// ScreenToWorldPoint takes a distance from the camera. Here it is TargetPoint's z
			// minus the camera's z: a camera at z -10 and a target at z 0 give 10. For a camera
			// facing along z, the piece therefore stays in the target's z plane.
			Vector3 pos					= cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, GameController.TargetPoint.position.z - cam.transform.position.z));
			
			enableObject.transform.position = pos;

			Ray ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast(ray, out hit) )
			{
				if(hit.transform.gameObject.CompareTag("CollisionBox"))
				{
					// Only the part of the box's name before the first underscore picks the index;
					// "car_left" gives 1.
					string[] name		= hit.transform.gameObject.name.Split('_');
					switch(name[0])
					{
					case "ball":
						index	= (int)TARGET_TYPE.TouchWait;
						break;

					case "car":
						index	= (int)TARGET_TYPE.Find;
						break;

					case "teddybear":
						index	= (int)TARGET_TYPE.CompleteEffect;
						break;

					default:
						index	= -1;
						Debug.Log("MoveObject :: Nothing....name=" + hit.transform.gameObject.name);
						break;
					}

					GameController.IsTargetZon(true, index);
				}
			}
			else
			{
			}
		}
	}	
	
	/// <summary>
	/// Called with the controller's verdict on a drop. A right drop moves the piece to targetObject
	/// in 1 s, which then turns on the Find child. A 0.5 s shrink to half size is delayed 1 s so it
	/// starts as the move ends; when it finishes, ActiveFadeObject runs at about 1.5 s. A wrong
	/// drop returns the piece to TargetPoint in 1 s, and after the same 1 s ActiveTarget turns off
	/// the move effect started here and restores scale and collider.
	/// </summary>
	public void CheckTargetPoint(bool isTarget)
	{
		if(isComplete)
			return;
		
		CheckEffectMove(true);
		
		if(isTarget)
		{
			soundFindOk.Play();
			iTween.MoveTo(enableObject, iTween.Hash("position", targetObject.transform.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine
			                                        ,"oncomplete", "FindConstellation", "oncompletetarget", enableObject));

			iTween.ScaleTo(enableObject, iTween.Hash("scale", smallScale, "time", 0.5f, "Delay", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine
			                                         ,"oncomplete", "ActiveFadeObject", "oncompletetarget", enableObject));
		}
		else
		{
			soundFindFail.Play();
			iTween.MoveTo(enableObject, iTween.Hash("position", GameController.TargetPoint.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine));
			StartCoroutine(ActiveTarget(isTarget, 1.0f));
		}
	}
	
	private void FindConstellation()
	{
		targetObject_Children[(int)TARGET_TYPE.Find].SetActive(true);
	}

	private void ActiveFadeObject()
	{
		targetObject_Children [(int)TARGET_TYPE.CompleteImage].SetActive (true);
		// DontRequireReceiver keeps this from logging an error if the child has no ActionStart
		// method.
		targetObject_Children[(int)TARGET_TYPE.CompleteImage].SendMessage("ActionStart", enableObject, SendMessageOptions.DontRequireReceiver);
	}

	private void InActiveFadeObject()
	{
		Debug.Log(enableObject + " Fade In - Out Completed");

		// isComplete is set before CompleteConstellation. The ActiveTarget it starts then only
		// hides effectMove: CheckActiveItem returns at once, leaving the piece small and its
		// collider off.
		isComplete					= true;
		CompleteConstellation();
	}

	private void StartFoundEffect()
	{
		targetObject_Children[(int)TARGET_TYPE.FoundEffect].SetActive(true);
		
		// The parent of targetObject is treated as the light. Its material's _TintColor becomes
		// the yellow set above, with alpha 0.25, and its Animation component is enabled; the
		// FoundEffect child is switched off again after 1 s.
		GameObject spotLight		= targetObject.transform.parent.gameObject;
		spotLight.renderer.material.SetColor("_TintColor", yellowColor);
		spotLight.GetComponent<Animation>().enabled	= true;
		StartCoroutine(DisableFoundEffect(1.0f));
	}
	
	private void CompleteConstellation()
	{
		targetObject_Children[(int)TARGET_TYPE.CompleteImage].SetActive(false);
		targetObject_Children[(int)TARGET_TYPE.TouchWait].SetActive (false);		// TouchWait
		targetObject_Children[(int)TARGET_TYPE.CompleteEffect].SetActive(true);
		
		StartCoroutine(ActiveTarget(true, 0.1f));
	}

	private IEnumerator ActiveTarget(bool isTarget, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		CheckEffectMove(false);
		CheckActiveItem(false);
		
		if(isTarget)
		{
		}
	}

	private IEnumerator DisableFoundEffect(float delay)
	{
		yield return new WaitForSeconds(delay);
		targetObject_Children[(int)TARGET_TYPE.FoundEffect].SetActive(false);
	}		
}
