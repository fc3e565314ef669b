/*
 * Drives a group of NPC models as one unit. Start puts every non-null entry of npcs into the
 * LoopActionIndex loop. Update plays sndStart once when this object is on screen and is the second
 * entry of scriptCreateNpc.nowNpcs. A trigger contact with the controller's HotairBalloon is
 * reported through CollisionNpc.
 */
using UnityEngine;

public class NpcAction_e108_w2 : MonoBehaviour
{
	public GameController_e108_w2_game1 GameController;
	public CreateNpc_e108_w2 scriptCreateNpc;

	public GameObject[] npcs;

	public int LoopActionIndex;
	public int ActionIndex;

	
	public AudioSource sndStart;
	public AudioSource sndEnd;
	
	
	private bool isCollision = false;
	private bool isStartSound = false;
	
	void Start()
	{
		isCollision = false;
		isStartSound = false;
		
		LoopActionStart();
	}

	
	void Update()
	{
		//Wait Sound
		if (isStartSound == false)
		{
			// A screen x at or below Screen.width means the object is not past the right edge;
			// isStartSound keeps this to a single play.
			if (Camera.main.WorldToScreenPoint(this.transform.position).x <= Screen.width
				&& scriptCreateNpc.nowNpcs[1] == this.gameObject)
			{
				isStartSound = true;
				
				if (sndStart != null)
				{
					sndStart.Play();
				}
			}
			
		}
		
		
	}

	


	private void ActionStart()
	{
		if (npcs == null)
		{
			return;
		}
		
		for (int i=0; i<npcs.Length; i++)
		{
			if (npcs[i] != null)
			{
				npcs[i].GetComponent<ActorChar>().Action(ActionIndex, false, null);
			}
		}
	}

	
	private void LoopActionStart()
	{
		if (npcs == null)
		{
			return;
		}
		
		for (int i = 0; i < npcs.Length; i++)
		{
			if (npcs[i] != null)
			{
				npcs[i].GetComponent<ActorChar>().LoopAction(LoopActionIndex, false);
			}
		}
	}
	



	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == GameController.HotairBalloon)
		{
			Debug.Log(this.name + " collide !!!!!");
			
			isCollision = true;

			this.GameController.CollisionNpc(this.gameObject);
		}
	}
}
