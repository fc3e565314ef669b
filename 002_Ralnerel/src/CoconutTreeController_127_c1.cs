/*
 * Plays one of three cut scenes when ActionStart arrives, chosen at random but never the same one
 * twice running, and ignores further ActionStart messages until that scene has switched itself
 * off. Every third CheckCoconutCount message drops a coconut and reports AddActionCount to the
 * game controller. After endCutScene has arrived, the end of the current scene makes the
 * controller run EndGameAction.
 */
using UnityEngine;

public class CoconutTreeController_127_c1 : MonoBehaviour
{
	public GameController_127_c1 gameCon;
	public GameObject[]	cutScenes = new GameObject[3];
	public GameObject coconutCreateTrans;
	public GameObject coconut;

	Animator targetAnimator = null;

	private bool bActing = false;
	int checkCount = 0;
	int rand;
	/// <summary>
	/// Starts at 4, outside the 0..2 range that Random.Range(0, 3) returns, so the first pick is
	/// never rejected.
	/// </summary>
	int smile = 4;
	bool	gameEnd = false;
	// Use this for initialization
	void Start ()
	{
	}
	
	void Init()
	{
		targetAnimator = gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update ()
	{
		if(!bActing)
		{
			return;
		}
		if (cutScenes[rand].activeSelf == false){
			bActing = false;

			if (gameEnd)
			{
				gameCon.SendMessage("EndGameAction");
			}
		}
	}	
	
	void ActionStart() 
	{
		if(bActing)
		{
			return;
		}		
		
		rand = Random.Range (0, 3);
		while (rand == smile)
		{
			rand = Random.Range(0,3);
		}
		smile = rand;
		cutScenes[rand].SetActive(true);
		bActing = true;
	}

	void CreateCoconut()
	{
		Vector3 spawnPos = coconutCreateTrans.transform.position;
		spawnPos.x = Random.Range(coconutCreateTrans.renderer.bounds.center.x - coconutCreateTrans.renderer.bounds.size.x / 2, 
			                coconutCreateTrans.renderer.bounds.center.x + coconutCreateTrans.renderer.bounds.size.x / 2);

		GameObject cocoObj =  Instantiate(coconut, spawnPos, Quaternion.identity) as GameObject;
		cocoObj.SetActive (true);
		cocoObj.rigidbody.useGravity = true;
	}


	void CheckCoconutCount()
	{
		checkCount ++;
		if (checkCount >= 3)
		{
			checkCount = 0;
			CreateCoconut();
			gameCon.SendMessage("AddActionCount");
		}
	}

	void endCutScene()
	{
		gameEnd = true;
	}
}
