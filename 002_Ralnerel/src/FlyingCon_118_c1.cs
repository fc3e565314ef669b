/*
 * Controls one flying animal, a bee or a bird, in the drag stage. DragCon_118_c1 sends Catch on
 * press, moves the animal directly while it is dragged, and on release sends either MoveSuccess
 * with the home found under the cursor or MoveFail. The trigger callbacks track overlap with the
 * matching home in bTriggerEnter and colObj, and they toggle the plane_Bee and plane_Bird marker
 * effects and the hit sound. MoveSuccess hands the animal to its home, and MoveFail returns it to
 * where Catch found it.
 */
using UnityEngine;

public class FlyingCon_118_c1 : MonoBehaviour 
{
	public bool bSuccess = false;
	public bool bTriggerEnter = false;

	private Animator target;
	private Vector3 originPos;
	
	public GameObject catchSound;
	public GameObject failSound;
	public GameObject hitSound;
	
	private GameObject colObj;
	
	public GameObject plane_Bee;
	public GameObject plane_Bird;
	
	public GameObject successSound;

	// Use this for initialization
	private void Start ()
	{
		Init();
	}

	private void Init()
	{
		// Both markers stay hidden until Catch shows them.
		target = gameObject.GetComponent<Animator>();
		plane_Bee.SetActive(false);
		plane_Bird.SetActive(false);
	}
	
	public void Catch()
	{
		catchSound.SendMessage("ActionStart");
		
		originPos = target.transform.position;
		
		plane_Bee.SetActive(true);
		plane_Bird.SetActive(true);
		if(plane_Bee != null && plane_Bird != null)
		{
			plane_Bee.SendMessage("StartEffect");
			plane_Bird.SendMessage("StartEffect");
		}
	}

	private void SetPosition(Vector3 pos)
	{
		target.transform.position = pos;
	}

	private void OnTriggerEnter(Collider col)
	{
		// The object name fixes which home an animal accepts: npc_bee takes MiniGameItem and
		// npc_bluelittlebird takes IncludeActor.
		if(	(gameObject.name == "npc_mole" && col.gameObject.tag == "CollisionBox")
		|| 	(gameObject.name == "npc_bee" && col.gameObject.tag == "MiniGameItem")
		|| 	(gameObject.name == "npc_bluelittlebird" && col.gameObject.tag == "IncludeActor"))
		{
			bTriggerEnter = true;
			colObj = col.gameObject;
			
			Debug.Log("inCol");
		}
		
		if(gameObject.name == "npc_bee" && col.gameObject.tag == "MiniGameItem")
		{
			Debug.Log("inCol_npc_bee");
			if(plane_Bee != null)
			{
				plane_Bee.SendMessage("StopEffect");
				hitSound.SendMessage("ActionStart");
			}
		}
		
		if(gameObject.name == "npc_bluelittlebird" && col.gameObject.tag == "IncludeActor")
		{
			Debug.Log("inCol_npc_bluelittlebird");
			if(plane_Bird != null)
			{
				plane_Bird.SendMessage("StopEffect");
				hitSound.SendMessage("ActionStart");
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		// Leaving any home-type trigger clears the overlap flag whatever the animal is, and it
		// restarts both markers.
		if(col.gameObject.tag == "CollisionBox"
			|| col.gameObject.tag == "MiniGameItem"
			|| col.gameObject.tag == "IncludeActor")
		{
			bTriggerEnter = false;
			
			if(plane_Bee != null && plane_Bird != null)
			{
				plane_Bee.SendMessage("StartEffect");
				plane_Bird.SendMessage("StartEffect");
			}
		}
	}
	
	private void MoveSuccess(GameObject col)
	{
		bSuccess = true;
		// colObj is replaced by the home that DragCon passed, so the outcome follows the cursor
		// raycast rather than the last trigger.
		colObj = col;
		Debug.Log(gameObject.name + " : MoveSuccess :: " + colObj.name);
		
		// The home's tag picks the message: a MiniGameItem gets ActivateBeeAnimation and an
		// IncludeActor gets ActivateBirdAnimation, each with this animal as the argument.
		if(colObj.tag == "MiniGameItem")
		{
			gameObject.tag = "Untagged";
			
			colObj.gameObject.SendMessage("ActivateBeeAnimation", gameObject);
		}
		
		
		if(colObj.tag == "IncludeActor")
		{
			Debug.Log("IncludeActor");
			gameObject.tag = "Untagged";
			colObj.gameObject.SendMessage("ActivateBirdAnimation", gameObject);
		}
		
		successSound.SendMessage("ActionStart");
		
		plane_Bee.SetActive(false);
		plane_Bird.SetActive(false);
	}
	
	private void MoveFail()
	{
		Debug.Log("fail");
		
		SetPosition(originPos);
		failSound.SendMessage("ActionStart");
		
		plane_Bee.SetActive(false);
		plane_Bird.SetActive(false);
	}
	
	
	
	/// <summary>
	/// AniStop and AniStart switch this component off and on, together with the iTween component
	/// when the object has one.
	/// </summary>
	private void AniStop()
	{
		gameObject.GetComponent<FlyingCon_118_c1>().enabled = false;
		if(gameObject.GetComponent<iTween>())
		{
			gameObject.GetComponent<iTween>().enabled = false;
		}
	}

	private void AniStart()
	{
		gameObject.GetComponent<FlyingCon_118_c1>().enabled = true;
		if(gameObject.GetComponent<iTween>())
		{
			gameObject.GetComponent<iTween>().enabled = true;
		}
	}
}
