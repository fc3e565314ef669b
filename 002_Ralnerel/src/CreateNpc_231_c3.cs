/*
 * Spawns clouds and obstacle NPCs as copies of inactive templates, moves them left each frame, and
 * destroys the oldest once it passes destroyPoint. Update runs create, move and destroy for clouds
 * and then for NPCs until the scene reaches TheEnd. Clouds spawn at random intervals. The NPC
 * timer advances only while user input is enabled, and spawning follows GuideIndex: a kind-0 NPC
 * and then a kind-5 NPC at the airplane's height, then a hold until GameController calls SetNpc to
 * switch to random spawning. NPCs bob up and down around their spawn height, and GameController
 * also drives spawn timing and collisions through SetNpcCreateTime and CollideAirPlane.
 */
using UnityEngine;
using System.Collections;

public class CreateNpc_231_c3 : MonoBehaviour
{
	public GameController_231_c3 GameController;
	
	public GameObject parentObject;
	public GameObject[] npcs;
	public float createTimeNpc = 10f;
	bool isCreateNpc;
	float npcTime;
	
	public GameObject cloud;
	public float createTimeCloud = 7f;
	float cloudTime;
	float cloudMaxTime;
	
	public float cloudSpeed = 10f;
	public float npcSpeed = 10f;
	
	public Transform npcStartPoint;
	public Transform npcEndPoint;
	public Transform cloudStartPoint;
	public Transform cloudEndPoint;
	public Transform destroyPoint;
	
	ArrayList aryCloud = new ArrayList();
	ArrayList aryNpc = new ArrayList();
	/// <summary>
	/// Spawn positions kept in step with aryNpc by index; both lists are added to and removed from
	/// together.
	/// </summary>
	ArrayList aryNpc_OrgPos = new ArrayList();
	public float npcMoveGapY = 1.5f;
	public float npcMoveGapAngleX = 60f;
	
	float CreateStartY;
	int GuideIndex;
	/// <summary>
	/// Signed vertical speed; its sign is the current bobbing direction.
	/// </summary>
	float npcSpeed_Now;
	
	public GameObject nowColideNpc;
	
	// Use this for initialization
	void Start ()
	{
		if (npcs != null)
		{
			// Templates are hidden so that only the spawned copies are seen.
			for (int i=0; i<npcs.Length; i++)
				npcs[i].SetActive(false);
		}

		if (cloud != null)
			cloud.SetActive(false);

		npcTime = 0f;
		cloudMaxTime = createTimeCloud;
		// Starting one second short of the interval makes the first cloud appear about a second
		// after start.
		cloudTime = cloudMaxTime-1f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.GameController.sceneType == GameController_231_c3.SCENE_TYPE.TheEnd)
			return;

		CreateCloud();
		MoveCloud();
		DestroyCloud();

		CreateNpc();
		MoveNpc();
		DestroyNpc();
	}
	
	void CreateCloud()
	{
		// The cloud timer stops while a collision is playing out.
		if (!this.GameController.isCollideAirplane)
			cloudTime += Time.deltaTime;
		
		if (cloudTime >= cloudMaxTime)
		{
			float yPos = Random.Range(cloudStartPoint.position.y, cloudEndPoint.position.y);
			Vector3 pos = cloud.transform.position;
			pos.y = yPos;
			
			GameObject _Go = Instantiate(cloud, pos , cloud.transform.localRotation) as GameObject;
			float scaleSize = Random.Range(0.6f, 1.1f);
			_Go.transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			aryCloud.Add(_Go);
			_Go.SetActive(true);
			
			// Example: with createTimeCloud 7, the next cloud comes 1 to 7 seconds later.
			cloudMaxTime = Random.Range(1f, createTimeCloud);
			cloudTime = 0f;
		}
	}
	
	void MoveCloud()
	{
		if (aryCloud != null)
		{
			if (this.GameController.isCollideAirplane)
				return;
			
			for (int i=0; i<aryCloud.Count; i++)
			{
				Vector3 pos = ((GameObject)aryCloud[i]).transform.position;
				pos.x -= cloudSpeed * Time.deltaTime;
				((GameObject)aryCloud[i]).transform.position = pos;
			}
		}
	}
	
	void DestroyCloud()
	{
		// Only the oldest cloud is checked, so at most one is removed per frame; this works
		// because all clouds move at the same speed, so the oldest is the leftmost.
		if (aryCloud != null && aryCloud.Count > 0)
		{
			GameObject _Go = aryCloud[0] as GameObject;
			if(_Go.transform.position.x <= destroyPoint.position.x)
			{
				aryCloud.RemoveAt(0);
				DestroyObject(_Go);
			}
		}
	}
	
	public void SetNpcCreateTime(float gapTime)
	{
		// Example: with createTimeNpc 10 and gapTime 1.5, the timer is set to 8.5, so the next NPC
		// comes after 1.5 s of running timer.
		npcTime = createTimeNpc-gapTime;
	}

	void CreateNpc()
	{
		if (this.GameController.SuccessCount == this.GameController.SUCCESS_MAX)
			return;

		// The timer runs unless both a collision and guide mode are active, and only while the
		// user has input.
		if (!this.GameController.isCollideAirplane || !this.GameController.isGuideMode)
		{
			if (this.GameController.isInputUser)
				npcTime += Time.deltaTime;
		}
		
		if (npcTime >= createTimeNpc)
		{
			float yPos = 0;
			int kind = 0;
			Vector3 pos = Vector3.zero;

			switch (GuideIndex)
			{
			case 0:
				yPos = this.GameController.airPlane.transform.position.y;
				kind = 0;
				GuideIndex = 1;
				break;

			case 1:
				yPos = this.GameController.airPlane.transform.position.y;
				kind = 5;
				GuideIndex = 2;
				break;

			case 2:
				// Holds without resetting the timer, so spawning resumes once SetNpc changes the
				// step.
				return;

			case 3:
				// Random height within ±0.5 of the airplane; the integer Range excludes
				// npcs.Length, so any template index can be chosen.
				yPos = Random.Range(this.GameController.airPlane.transform.position.y-0.5f, this.GameController.airPlane.transform.position.y+0.5f);
				kind = Random.Range(0, npcs.Length);
				break;
			}
			pos = npcs[kind].transform.position;
			pos.y = yPos;
			
			GameObject _Go = Instantiate(npcs[kind], pos , npcs[kind].transform.localRotation) as GameObject;
			aryNpc.Add(_Go);
			aryNpc_OrgPos.Add(_Go.transform.position);
			_Go.SetActive(true);

			// Each new spawn resets the bob to upward and restarts the timer.
			npcSpeed_Now = npcSpeed;
			npcTime = 0f;
		}
	}
	
	void MoveNpc()
	{
		if (aryNpc != null)
		{
			for (int i=0; i<aryNpc.Count; i++)
			{
				GameObject Go = (GameObject)aryNpc[i];

				// During a guide-stage collision, the NPC that was hit stays in place.
				if (this.GameController.isCollideAirplane && Go == nowColideNpc && GuideIndex < 3)
					continue;
				
				Vector3 pos = Go.transform.position;
				pos.x -= npcSpeed * Time.deltaTime;

				// Vertical speed is a tenth of npcSpeed. Example: npcSpeed 10 moves 1 unit per
				// second, turning at spawn y ± 1.5.
				pos.y += npcSpeed_Now/10f * Time.deltaTime;
				if (npcSpeed_Now < 0)
				{
					if (pos.y <= ((Vector3)aryNpc_OrgPos[i]).y-npcMoveGapY)
					{
						npcSpeed_Now = npcSpeed;

						// Expects at least two levels of children; an NPC whose grandchild's name
						// contains "npc_bat" also tilts at each turn.
						if (Go.transform.GetChild(0).GetChild(0).name.Contains("npc_bat"))
						{
							iTween.RotateTo(Go, iTween.Hash("x", Go.transform.eulerAngles.x+npcMoveGapAngleX, "time", 0.5f, "easetype", iTween.EaseType.linear));
						}
					}
				}
				else
				{
					if (pos.y >= ((Vector3)aryNpc_OrgPos[i]).y+npcMoveGapY)
					{
						npcSpeed_Now = -npcSpeed;

						if (Go.transform.GetChild(0).GetChild(0).name.Contains("npc_bat"))
						{
							iTween.RotateTo(Go, iTween.Hash("x", Go.transform.eulerAngles.x-npcMoveGapAngleX, "time", 0.5f, "easetype", iTween.EaseType.linear));
						}
					}
				}
				

				Go.transform.position = pos;
			}
		}
	}

	void DestroyNpc()
	{
		if (aryNpc != null && aryNpc.Count > 0)
		{
			GameObject _Go = aryNpc[0] as GameObject;
			if(_Go.transform.position.x <= destroyPoint.position.x)
			{
				aryNpc.RemoveAt(0);
				// The position list is trimmed with the NPC list so the indices stay aligned.
				aryNpc_OrgPos.RemoveAt(0);
				DestroyObject(_Go);
			}
		}
	}
	
	public void CollideAirPlane(GameObject collideNpc)
	{
		nowColideNpc = collideNpc;
		// Turning off the collider keeps the same NPC from triggering a second collision.
		nowColideNpc.GetComponent<BoxCollider>().enabled = false;
	}
	
	public void SetNpc()
	{
		Debug.Log ("SetNpc :: npcTime="+ npcTime);
		// Ends the guide stage: the first random NPC comes after 2 s of running timer.
		npcTime = createTimeNpc-2f;
		GuideIndex = 3;
	}
	
	void AcitveGuide()
	{
		Debug.Log ("AcitveGuide :: npcTime="+ npcTime);
		// Sets the timer to the threshold so CreateNpc spawns on its next run if GuideIndex allows
		// it.
		npcTime = createTimeNpc;
	}
}
