/*
 * Scrolls two map pieces endlessly along +z at the game manager's _MOVE_SPEED, which is looked up
 * by object name in Start. Each physics step both pieces advance, and whichever crosses z 8.92 is
 * moved back to z -19.13 behind the other, so a speed of 0 stops the scroll.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityScript.Lang;

using Boo.Lang;

[Serializable]
public class ep202C3_Move_Map : MonoBehaviour
{
	/// <summary>
	/// Update moves it from eStart through eSetMoveTween to eStandBy over the first two frames.
	/// </summary>
	ep202C3GameState gameState = ep202C3GameState.eStart;
    ep202C3_Game_Manager GameManager;
    public  GameObject moveMap01;
    public  GameObject moveMap02;
    public  bool isMoving;
    private Vector3 movePosition01;
    private Vector3 movePosition02;
    private Vector3 movePosition03;

	public virtual void Start()
	{
        Get_GameManager();
    }

    public virtual void Get_GameManager()
    {
        // Needs a scene object named GameManager carrying ep202C3_Game_Manager, or Start fails
        // when reading the component.
        var tmpGameManager = GameObject.Find("GameManager");
        GameManager = (ep202C3_Game_Manager)tmpGameManager.GetComponent("ep202C3_Game_Manager");
    }

    public virtual void Update()
	{
        GameState();
	}
	
	public virtual void FixedUpdate()
	{
        Set_Move_Map();
	}
	
	public virtual void GameState()
	{
        switch (gameState)
        {
            // 시작
            case ep202C3GameState.eStart:
                // Only movePosition03, the recycle point, is read later.
                movePosition01 = new Vector3(0,0,8.92f);
                movePosition02 = new Vector3(0,0,-5.13f);
                movePosition03 = new Vector3(0,0,-19.13f);

                gameState = ep202C3GameState.eSetMoveTween;
                break;
            // 맵 움직임 
            case ep202C3GameState.eSetMoveTween:
                // One extra step on top of the FixedUpdate calls.
                Set_Move_Map();
                gameState = ep202C3GameState.eStandBy;
                break;
            // 대기
            case ep202C3GameState.eStandBy:

                break;
        };
    }

    public virtual void Set_Move_Map()
    {
        if (GameManager._MOVE_SPEED > 0)
        {
            var tmpMapPositionZ = moveMap01.gameObject.transform.position.z + GameManager._MOVE_SPEED;
            var tmpPosition = moveMap01.gameObject.transform.position;
            tmpPosition.z = tmpMapPositionZ;
            moveMap01.gameObject.transform.position = tmpPosition;

            tmpMapPositionZ = moveMap02.gameObject.transform.position.z + GameManager._MOVE_SPEED;
            tmpPosition = moveMap02.gameObject.transform.position;
            tmpPosition.z = tmpMapPositionZ;
            moveMap02.gameObject.transform.position = tmpPosition;

            // The else-if recycles at most one piece per step; a piece at -19.13 moving 0.04 per
            // step needs 702 steps (28.05 / 0.04 = 701.25, rounded up) to reach 8.92.
            if (moveMap01.gameObject.transform.position.z >= 8.92f)
            {
                Set_Position_Map(moveMap01.gameObject);
            }
            else if (moveMap02.gameObject.transform.position.z >= 8.92f)
            {
                Set_Position_Map(moveMap02.gameObject);
            }
        }
    }

    public virtual void Set_Position_Map(GameObject setTarget)
    {
        // movePosition03 has x and y of 0, so a recycled piece is also placed at x 0, y 0.
        setTarget.gameObject.transform.position = movePosition03;
    }

    public virtual void Main()
	{

	}
}
