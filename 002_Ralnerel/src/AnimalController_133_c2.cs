/*
 * Runs a character's jump onto a balance point and the snake and cracked-soil fail reactions.
 * JumpToBalance builds a five-point arc, sets the shared controller's camera stop height, starts
 * the jump animation and an iTween move, and raises bActing. Update then waits for the jump to
 * reach its midpoint and ends it by telling the controller to check for the end of the game.
 */
using UnityEngine;

public class AnimalController_133_c2 : MonoBehaviour {
	
	public GameController_133_c2 gameCon;
	public GameObject character;
	public GameObject snake;
	float jumpTime = 0.8f;
	public float jumpDelay = 1.0f;
	bool isRunning;
	/// <summary>
	/// X of the previous jump target, starting at 0; JumpToBalance compares it with the new target
	/// to choose which side of the character the arc's lower anchor goes.
	/// </summary>
	float dir;

	public GameObject brokenSoil;//균열흙에서 넘어지는 물체
	public GameObject effBroken;//균열흙에서 넘어지는 이펙트

	public GameObject jumpSound;//캐릭터의 점프
	public GameObject snakeSound;//hint06 스네이크 문의 소리
	public GameObject brokenSound;//hint01, 03 균열 생켰을 때 소리
	// Use this for initialization
	void Start () 
	{
		dir = 0;
		isRunning = false;
		
		bActing = false;
	}
	bool bActing;
	
	// Update is called once per frame
	void Update () 
	{
		if(bActing)
		{
			Debug.Log("bActing");
			if(character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("jump"))
			{
				// The jump ends when the jump-tagged animator state passes 0.51 of its normalized
				// time, not when the tween finishes; clearing bActing here makes EndJumpToBalance
				// run once per jump.
				if(character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.51f)
				{
					Debug.Log("bActing---End");
					EndJumpToBalance();
					character.GetComponent<Animator>().SetBool("Jump", false);
					bActing=false;
				}
			}	
		}
	}
	
	void JumpToBalance (Vector3 balanceJumpPos)
	{
		Vector3[] path = new Vector3[5];
		Vector3 underDir = character.transform.position;
		// Moves the anchor 0.7 toward the travel direction: with dir 0 and a target x of 2,
		// underDir.x becomes the character's x plus 0.7; an equal x leaves it unchanged.
		if(dir > balanceJumpPos.x)
		{
			underDir.x -= 0.7f;
		}
		else if(dir < balanceJumpPos.x)
		{
			underDir.x += 0.7f;
		}
		
		dir = balanceJumpPos.x;
		
		Vector3 startCenter = Vector3.Lerp(underDir, balanceJumpPos, 0.5f) - Vector3.up * 0.1f;
		
		path [0] = Vector3.Slerp (character.transform.position - startCenter, balanceJumpPos - startCenter, 0.35f) + startCenter;
		for(int i=1; i<path.Length; i++)
		{
			// Vector3.Slerp clamps t to 0..1, so t = 0.8, 1.2, 1.6, 2.0 puts only path[1] on the
			// arc and path[2] to path[4] at balanceJumpPos.
			path[i] = Vector3.Slerp(underDir - startCenter, balanceJumpPos - startCenter, (i+1)*0.4f) + startCenter;
		}	
		//카메라가 멈추는 위치
		gameCon.moveCamParentHeight = path [path.Length - 1].y;
		// The camera therefore stops 0.69 above the target height.
		gameCon.moveCamParentHeight += 0.69f;
		
		OnJump ();
		bActing = true;
		jumpSound.SendMessage("ActionStart");
		iTween.MoveTo(character, iTween.Hash("path", path, "time", jumpTime, 
		                                     "delay", jumpDelay, "easetype", "linear"));	
		
	}
	void OnJump()
	{
		character.GetComponent<Animator>().SetBool("Jump", true);
	}
	void EndJumpToGound()
	{
		character.GetComponent<Animator>().SetBool("Jump", false);
	}
	void EndJumpToBalance ()
	{
		Debug.Log("JumpEnd");
		character.GetComponent<Animator>().SetBool("Jump", false);
		gameCon.SendMessage("StartCheckEndGame");
	}
	void FailAction_Snake()
	{
		snake.GetComponent<Animator>().SetBool("LoopAction", true);
		snake.GetComponent<Animator>().SetFloat("LoopActionType", 0.0f);
		snakeSound.SendMessage("ActionStart");
	}
	void FailAction_Broken()
	{
		effBroken.SetActive(true);
		brokenSoil.SetActive(false);
		brokenSound.SendMessage("ActionStart");
	}
}
