/*
 * Spawns and moves the obstacles for each round: three lanes of NPCs that drift left while bobbing
 * up and down, plus clouds on their own timer. Start works out off-screen spawn points and a
 * despawn x on the left through GameController.SetPos, and the controller then calls
 * ActiveNpcCreate once per round. Update moves clouds and NPCs, and pauses them while
 * GameController.isCollision is set. Once every NPC of a round has passed posDestroy, DestroyNpc
 * hands control back through GameController.CheckCreateNpcs and stops updating after the final
 * round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CreateNpc_e108_w2 : MonoBehaviour {
	/// <summary>
	/// Lane count: GameController.CollisionNpc maps lane 0 to an up move, lane 2 to a down move and
	/// lane 1 to no move.
	/// </summary>
	private const int NPC_LINE_MAX = 3;
	private const float NEXT_WAITTIME = 5.0f;
	
	public float createTimeNpc = 10.0f;
	public float createTimeCloud = 7.0f;
	public float cloudSpeed = 10.0f;
	public float npcSpeed = 10.0f;
	
	public GameController_e108_w2_game1 GameController;
	public GameObject parentObject;
	public GameObject[] npcs;
	public GameObject cloud;
	public Transform npcStartPoint;
	public Transform npcEndPoint;
	public Transform cloudStartPoint;
	public Transform cloudEndPoint;
	public Vector3 posDestroy;
	public GameObject nowColideNpc;
	
	private float npcTime;
	private float cloudTime;
	private float cloudMaxTime ;
	private float CreateStartY;
	
	private int GuideIndex = 0;
	
	/// <summary>
	/// Live clouds in spawn order; all start at the template's x and move at one speed, so element
	/// 0 is the leftmost.
	/// </summary>
	private ArrayList aryCloud = new ArrayList();
	private ArrayList aryNpc = new ArrayList();
	private ArrayList aryNpc_OrgPos = new ArrayList();
	
	private bool isEnable = true;
	
	/// <summary>
	/// Prefab index per lane for the current round, or -1 for an empty lane; the controller reads
	/// these to pick the Appear and Fail dialogs.
	/// </summary>
	public int[] npcIndexes = new int[NPC_LINE_MAX];
	public GameObject[] nowNpcs = new GameObject[NPC_LINE_MAX];
	/// <summary>
	/// Signed vertical speed per lane; its sign is the current bob direction.
	/// </summary>
	public float[] npcSpeed_Now = new float[NPC_LINE_MAX];
	private Vector3[] posCreateNpcs = new Vector3[NPC_LINE_MAX];
	private bool isCreateNpcs;
	public float outsideGapX = 100.0f;
	
	public float npcMoveGapY = 0.5f;
	
	void Start () 
	{
		if(cloud != null) {
			cloud.SetActive(false);
		}
		
		isCreateNpcs = false;
		isEnable = true;
		npcTime = 0.0f;
		cloudMaxTime = createTimeCloud;
		// Starts one second short of the interval so the first cloud comes about 1 s in, e.g.
		// createTimeCloud 7 starts the timer at 6.
		cloudTime = (cloudMaxTime - 1.0f);
		
		SetNpcCreatePosition();
	}
	
	private float breakTime;
	
	void Update () 
	{
		if(!isEnable) {
			return;
		}
		
		if(cloud != null) {
			CreateCloud();
			MoveCloud();
			DestroyCloud();
		}
		
		MoveNpc();
		DestroyNpc();
	}
	
	private void CreateCloud()
	{
		// The cloud timer stops during a collision and during an Appear dialog, since ActiveDialog
		// sets isCollision for those too.
		if(!GameController.isCollision) {
			cloudTime += Time.deltaTime;
		}
		
		if(cloudTime >= cloudMaxTime) {
			float yPos = UnityEngine.Random.Range(cloudStartPoint.position.y, cloudEndPoint.position.y);
			Vector3 pos3D = cloud.transform.position;
			pos3D.y = yPos;
			
			GameObject go = Instantiate(cloud, pos3D, cloud.transform.localRotation) as GameObject;
			aryCloud.Add(go);
			go.SetActive(true);
			
			// After the first cloud, each gap is a random value between 1 s and createTimeCloud.
			cloudMaxTime = UnityEngine.Random.Range(1.0f, createTimeCloud);
			cloudTime = 0.0f;
		}
	}
	
	private void MoveCloud()
	{
		if(aryCloud != null) {
			if(GameController.isCollision) {
				return;
			}
			
			for(int i = 0; i < aryCloud.Count; i++)
			{
				Vector3 pos = ((GameObject)aryCloud[i]).transform.position; 
				pos.x -= cloudSpeed * Time.deltaTime;
				((GameObject)aryCloud[i]).transform.position = pos;
			}
		}
	}
	
	private void DestroyCloud()
	{
		// Only the oldest cloud is checked, so at most one cloud is removed per frame.
		if(aryCloud != null && aryCloud.Count > 0) {
		
			GameObject go = (GameObject)aryCloud[0];
			
			if(go.transform.position.x <= posDestroy.x) {
				aryCloud.RemoveAt(0);
				Destroy(go);
			}
		}
	}
	
	public void SetNpcCreateTime(float gapTime)
	{
		npcTime = createTimeNpc - gapTime;
	}
	
	public void ActiveNpcCreate(float delayTime)
	{
		StartCoroutine (ActiveNpcCreateTime(delayTime));
	}
	
	IEnumerator ActiveNpcCreateTime(float delayTime){
		yield return new WaitForSeconds (delayTime);
		
		CreateNpc();
	}
	
	private void SetNpcCreatePosition()
	{
		for(int i = 0; i < NPC_LINE_MAX; i++)
		{
			// Each lane keeps its prefab's height and depth but is pinned to the right screen
			// edge, then moved right by the lane-2 prefab's collider width so NPCs enter from
			// off-screen; npcs needs at least NPC_LINE_MAX entries.
			posCreateNpcs[i] = GameController.SetPos(npcs[i], (int)SetDirection.Right, 0.0f, true);
			
			posCreateNpcs[i].x += npcs[NPC_LINE_MAX-1].collider.bounds.size.x;
		}
		
		// With gap -1 the despawn x lies one balloon width to the left of the screen's left edge.
		posDestroy = GameController.SetPos(npcs[NPC_LINE_MAX-1], (int)SetDirection.Left, -1.0f, true);
	}
	
	// centerIndex 와 다른 숫자 랜덤하게 반환 (only npcs size == 3)
	private int SetRandomNpc(int centerIndex)
	{
		bool isBreak = false;
		int nRnd = 0;
		breakTime = 0.0f;
		do {
			nRnd = UnityEngine.Random.Range(0, npcs.Length);
			if(nRnd != centerIndex) {
				isBreak = true;
			}
			
			// breakTime adds the same frame's deltaTime on every failed draw, so after enough
			// misses the method gives up and returns -1, which CreateNpc treats as an empty lane.
			if((breakTime += Time.deltaTime) >= NEXT_WAITTIME) {
				Debug.Log("Do...While :: Infinite Loop.....End!!");
				return -1;
			}
		} while(!isBreak);
		
		return nRnd;
	}
	
	private void CreateNpc()
	{
		// The middle lane gets any prefab. The round's correct move (0 up, 1 down) leaves the
		// matching outer lane empty, and the opposite outer lane gets a prefab different from the
		// middle one.
		npcIndexes[1] = UnityEngine.Random.Range(0, npcs.Length);
		switch(GameController.rightIndexes[GameController.SuccessCount])
		{
		case 0: // Up
			npcIndexes[0] = -1;
			npcIndexes[2] = SetRandomNpc(npcIndexes[1]);
			break;
		
		case 1: // Down
			npcIndexes[0] = SetRandomNpc(npcIndexes[1]);
			npcIndexes[2] = -1;
			break;
		}
		
		// 3마리 생성
		for(int i = 0; i < npcIndexes.Length; i++)
		{
			if(npcIndexes[i] < 0) {
				nowNpcs[i] = null;
				continue;
			}
			
			nowNpcs[i] = Instantiate(npcs[npcIndexes[i]], posCreateNpcs[i], npcs[npcIndexes[i]].transform.localRotation) as GameObject;
			nowNpcs[i].SetActive(true);
			
			if(UnityEngine.Random.Range(0, 2) == 0) {
				npcSpeed_Now[i] = npcSpeed;
			}
			else {
				npcSpeed_Now[i] = -npcSpeed;
			}
		}
		
		isCreateNpcs = true;
	}
	
	private void MoveNpc()
	{
		if(nowNpcs != null)
		{
			for(int i = 0; i < nowNpcs.Length; i++)
			{
				if(nowNpcs[i] != null) {
					// During a collision the hit NPC holds still and the others keep moving; if no
					// collided NPC is recorded, as in an Appear dialog, all of them stay put.
					if(GameController.isCollision) {
						// isCollision true!!
						if(GameController.collisionNpc == null) {
						}
						else if(GameController.collisionNpc == nowNpcs[i]) {
						}
						else {
							MovingNpc (i);
						}
					}
					else {
						// isCollision false!!
						MovingNpc (i);
					}
				}
			}
		}
	}
	
	private void MovingNpc(int index)
	{
		Vector3 pos = nowNpcs[index].transform.position;
		pos.x -= npcSpeed * Time.deltaTime;
		// Vertical speed is a quarter of npcSpeed and reverses at npcMoveGapY above or below the
		// spawn height; npcSpeed 10 and gap 0.5 give 2.5 units/s, a first reversal after 0.2 s,
		// then one every 0.4 s.
		pos.y += npcSpeed_Now[index] / 4.0f * Time.deltaTime;
		
		if(npcSpeed_Now[index] < 0.0f) {
			if(pos.y <= posCreateNpcs[index].y - npcMoveGapY) {
				npcSpeed_Now[index] = npcSpeed;
			}
		}
		else {
			if(pos.y >= posCreateNpcs[index].y + npcMoveGapY) {
				npcSpeed_Now[index] = -npcSpeed;
			}
		}
		
		nowNpcs[index].transform.position = pos;
	}
	
	private void DestroyNpc()
	{
		if(nowNpcs != null && isCreateNpcs) {
			for(int i = 0; i < nowNpcs.Length; i++)
			{
				if(nowNpcs[i] != null) {
					
					// Returns at the first lane whose NPC has not yet passed posDestroy, so the
					// round ends only when all lanes are empty; lanes before it are still cleared
					// this frame.
					if(nowNpcs[i].transform.position.x > posDestroy.x) {
						return;
					}
					
					GameObject go = nowNpcs[i];
					if(GameController.collisionNpc == go) {
						// Clears the controller's reference so MoveNpc no longer compares against
						// a destroyed object.
						GameController.collisionNpc = null;
					}
					
					Destroy( go );
					nowNpcs[i] = null;
				}
			}
			
			Debug.Log("DestroyNpcs~~~~~~~~~~~~~~~");
			isCreateNpcs = false;
			
			// CheckCreateNpcs starts the next round, or the end sequence once SuccessCount reaches
			// SUCCESS_MAX, in which case this component stops updating too.
			GameController.CheckCreateNpcs();
			if(GameController.SuccessCount == GameController.SUCCESS_MAX) {
				isEnable = false;
			}
		}
	}
	
	public void CollideAirPlane(GameObject collideNpc)
	{
		nowColideNpc = collideNpc;
		// With its BoxCollider off, this NPC registers no further hits.
		nowColideNpc.GetComponent<BoxCollider>().enabled = false;
	}
	
	public void SetNpc() {
		Debug.Log("SetNpc :: npcTime="+npcTime);
		
		npcTime = createTimeNpc - 2;
		GuideIndex = 3;
	}
	
	void AcitveGuide() {
		Debug.Log("AcitveGuide :: npcTime="+npcTime);
		npcTime = createTimeNpc;
	}
}
