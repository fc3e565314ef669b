/*
 * Builds the maze once at Start by laying corridors ("cell bars") end to end from a moving pivot,
 * through recursive calls to MakeMaze. Each new corridor turns left or right from where the last
 * one ended, except the first, which goes straight. Two side raycasts reject a placement that
 * would run into existing geometry. When both turns of a corridor fail, the generator backtracks:
 * it destroys the previous corridor, pops the failed entry from cellBarInfoList, and retries the
 * previous corridor's other turn. After mazeMakeNum corridors exist, the game controller is
 * enabled and this object turns itself off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReviewE202C2_MazeMakeCon : MonoBehaviour
{
	/// <summary>
	/// Shared cursor for the whole recursion: its position is where the next corridor starts and
	/// its rotation is the way it faces.
	/// </summary>
	GameObject mazeMakePivot;
	
#region 미로 구성
	public GameObject mazeEscapeGameCon;
	
	public GameObject maze;
	public GameObject cell;
	public GameObject obstacle;
	public GameObject spaceCell;
	
	public int firstMazeCellNum = 5;
	public int mazeMakeNum;
	/// <summary>
	/// Number of corridors built so far; it also gives the next CellBarNN name, and it goes down by
	/// one on each backtrack.
	/// </summary>
	int mazeMakeCnt;
	
	/// <summary>
	/// Size of the cell prefab's Bottom collider; x serves as the corridor width and z as the
	/// length of one cell step.
	/// </summary>
	Vector3 bottomWallSize;
	public Vector3 BottomWallSize{
		get{ return bottomWallSize;}
		set{ bottomWallSize = value;}
	}
	
	public int mazeCellMinNum;
	public int mazeCellMaxNum;
	
	/// <summary>
	/// Used as a stack: the last entry is the corridor being tried, and the entry before it is the
	/// one to return to on a backtrack.
	/// </summary>
	public List<ReviewE202C2_CellBarInfo> cellBarInfoList = new List<ReviewE202C2_CellBarInfo>();

	RaycastHit hit;
	GameObject forwardWall;
#endregion
	
	public GameObject finishObj;
	
	static Dictionary<string, int> bot;
	
	// Use this for initialization
	void Start () {
		mazeMakePivot = new GameObject();
		mazeMakePivot.transform.position = cell.transform.position;
		mazeMakePivot.transform.parent = transform;
		
		// Needs a child named Bottom with a collider on the cell prefab.
		bottomWallSize = cell.transform.FindChild("Bottom").gameObject.collider.bounds.size;
		
		MakeMaze(null);
		
		mazeEscapeGameCon.SetActive(true);
		
		// Runs only after the whole recursive build has returned.
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {}
	
	/// <summary>
	/// A null info starts a new corridor, while a non-null info resumes an earlier corridor after a
	/// backtrack and tries its next direction.
	/// </summary>
	void MakeMaze(ReviewE202C2_CellBarInfo info)
	{
		if(mazeMakeCnt == mazeMakeNum)
			return;
		
		ReviewE202C2_CellBarInfo cellBarInfo;
		//새 인와가 셍기는 경우
		if(info == null)
		{
			cellBarInfo = new ReviewE202C2_CellBarInfo();
			
			if(mazeMakeCnt == 0)
				cellBarInfo.SetCellNum(firstMazeCellNum);
			else
				cellBarInfo.SetCellRndNum(mazeCellMinNum, mazeCellMaxNum);
			// The pivot here sits on the last cell of the previous corridor, so that spot and
			// facing become this corridor's start.
			cellBarInfo.PivotBeginPos = mazeMakePivot.transform.position;
			cellBarInfo.PivotBeginRotation = mazeMakePivot.transform.rotation.eulerAngles;
			
			cellBarInfoList.Add(cellBarInfo);
		}
		//이전 인와로 돌아간 경우
		else
		{
			cellBarInfo = info;

			// Shows the wall that was hidden on the earlier attempt, and puts the pivot back at
			// the corridor's start before it turns again.
			cellBarInfo.ForwardBlockWall.SetActive(true);
			mazeMakePivot.transform.position = cellBarInfo.PivotBeginPos;
			mazeMakePivot.transform.rotation = Quaternion.Euler(cellBarInfo.PivotBeginRotation);
		}
		
		if(cellBarInfo.DirectionsArrayIndex < cellBarInfo.DirectionsArray.Length)
		{
			// Every attempt at the first corridor swaps in two "forward" entries, which no switch
			// case matches, so the first corridor never turns.
			if(mazeMakeCnt == 0){
				string[] dir = {"forward", "forward"};
				cellBarInfo.DirectionsArray = dir;
			}
			
			switch(cellBarInfo.DirectionsArray[cellBarInfo.DirectionsArrayIndex])
			{
			case "left":
				mazeMakePivot.transform.Rotate(new Vector3(0, -90, 0));
				break;
			case "right":
				mazeMakePivot.transform.Rotate(new Vector3(0, 90, 0));
				break;
			}
			
			// The first thing hit straight ahead from the start is taken as the wall blocking the
			// new way and hidden so the corridor opens through it.
			if(Physics.Raycast(cellBarInfo.PivotBeginPos, mazeMakePivot.transform.forward, out hit))
			{
				cellBarInfo.ForwardBlockWall = hit.transform.gameObject;
				cellBarInfo.ForwardBlockWall.SetActive(false);
			}
		}
		
		// Two rays along the left and right edges, kept at 90% of half the width so they do not
		// clip the side walls. They reach CellNum+2 cells ahead; any hit means the corridor would
		// run into existing geometry; a corridor with no direction left is dropped the same way.
		// For example, with CellNum 4 and a cell depth of 2, each ray reaches 12 units.
		if(	cellBarInfo.DirectionsArrayIndex >= cellBarInfo.DirectionsArray.Length
		 || Physics.Raycast( cellBarInfo.PivotBeginPos-bottomWallSize.x/2 * (mazeMakePivot.transform.right * .9f)
						   , mazeMakePivot.transform.forward, out hit, (cellBarInfo.CellNum+2) * bottomWallSize.z)
		 || Physics.Raycast( cellBarInfo.PivotBeginPos+bottomWallSize.x/2 * (mazeMakePivot.transform.right * .9f)
						   , mazeMakePivot.transform.forward, out hit, (cellBarInfo.CellNum+2) * bottomWallSize.z))
		{
			// Rejected attempt: shows the wall again and undoes the turn.
			cellBarInfo.ForwardBlockWall.SetActive(true);
		
			mazeMakePivot.transform.rotation = Quaternion.Euler(cellBarInfo.PivotBeginRotation);
			
			// If the other turn is still untried, it retries this same corridor with the next
			// direction.
			if(cellBarInfo.DirectionsArrayIndex < cellBarInfo.DirectionsArray.Length-1) //현재 인와에서 미로가 더 확장될 수 있는 경우 (왼쪽으로든 오른쪽으로든)
			{
				++cellBarInfo.DirectionsArrayIndex;	
				MakeMaze(cellBarInfo);
			}
			else
			{
				//역회전
				--mazeMakeCnt;
				
				if(maze.transform.FindChild("CellBar"+mazeMakeCnt.ToString("00")))
					DestroyImmediate(maze.transform.FindChild("CellBar"+mazeMakeCnt.ToString("00")).gameObject);
				
				cellBarInfoList.RemoveAt(cellBarInfoList.Count-1);
				
				MakeMaze(cellBarInfoList[cellBarInfoList.Count-1]);
			}
		}
		else if(!(Physics.Raycast( cellBarInfo.PivotBeginPos-bottomWallSize.x/2 * (mazeMakePivot.transform.right * .9f)
						   , mazeMakePivot.transform.forward, out hit, (cellBarInfo.CellNum+2) * bottomWallSize.z)
		 		|| Physics.Raycast( cellBarInfo.PivotBeginPos+bottomWallSize.x/2 * (mazeMakePivot.transform.right * .9f)
						   , mazeMakePivot.transform.forward, out hit, (cellBarInfo.CellNum+2) * bottomWallSize.z)))
		{	
			GameObject cellBar = new GameObject();
			// The two-digit name is what lets a backtrack find and destroy this corridor from the
			// count alone.
			cellBar.name = "CellBar"+mazeMakeCnt.ToString("00");
			cellBar.transform.parent = maze.transform;
			
			GameObject newCell = null;
			GameObject newObstacle = null;
			for(int i=0; i<cellBarInfo.CellNum; ++i)
			{
				// Moves one cell length before each placement, so the pivot ends on the last cell,
				// where the next corridor starts.
				mazeMakePivot.transform.position += mazeMakePivot.transform.forward * bottomWallSize.z;
				
				newCell = Instantiate(cell, mazeMakePivot.transform.position, mazeMakePivot.transform.rotation) as GameObject;
				newCell.name = "Cell"+i.ToString("00");
				newCell.transform.parent = cellBar.transform;
				cellBarInfo.Cells[i] = newCell;
				
				if(i == cellBarInfo.CellNum-1)
				{
					//미로 완성일때
					if(mazeMakeCnt == mazeMakeNum-1)
					{
						// Placed at the last cell of the final corridor.
						finishObj.transform.position = mazeMakePivot.transform.position;
						finishObj.transform.rotation = mazeMakePivot.transform.rotation;
						finishObj.transform.Rotate(Vector3.up * -90);
						
						finishObj.SetActive(true);
					}
					else
					{
						// Keeps the same offset from the cell that the obstacle prefab has from
						// the cell prefab, then turns it 180 degrees.
						newObstacle = Instantiate(obstacle, 
							newCell.transform.position + (obstacle.transform.position - cell.transform.position), //막힌 칸 중앙에
							cellBarInfo.Cells[i].transform.rotation) as GameObject;
						cellBarInfo.Obstacle = newObstacle;
						newObstacle.transform.parent = cellBarInfo.Cells[i].transform;
						newObstacle.transform.Rotate(Vector3.up * 180);
						newObstacle.name = obstacle.name;
						newObstacle.SetActive(true);
						
						//막힌 인와 다음에서 인와 시작할때는 공간이 필요
						newCell = Instantiate(spaceCell, mazeMakePivot.transform.position + mazeMakePivot.transform.forward * bottomWallSize.z, mazeMakePivot.transform.rotation) as GameObject;
						newCell.transform.parent = cellBar.transform;
						newCell.name = spaceCell.name;
						cellBarInfo.SpaceCell = newCell;
					}
				}
			}
			
			// Advanced so that if a later backtrack returns to this corridor, it tries the other
			// direction.
			++cellBarInfo.DirectionsArrayIndex;
			
			++mazeMakeCnt;
			
			MakeMaze(null);
		}
		
		return;
	}
}
