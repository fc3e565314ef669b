/*
 * Builds a maze once at Start as a chain of straight cell bars, then activates the escape game and
 * deactivates itself. MakeMaze is a recursive backtracker that shares mazeMakePivot and
 * mazeMakeCnt across calls. A call with null starts a new bar at the pivot's current pose and
 * records it in cellBarInfoList. A call with an existing entry retries that bar from its saved
 * pose using its next direction. A clear direction lays the cells and recurses for the next bar. A
 * blocked direction tries the next one, or removes the bar and resumes the previous one.
 * Generation ends when mazeMakeCnt reaches mazeMakeNum.
 */
using UnityEngine;
using System.Collections.Generic;

public class MazeMakeCon_E206_W3 : MonoBehaviour {
	public int firstMazeCellNum = 5;
	public List<ReviewE202C2_CellBarInfo> cellBarInfoList = new List<ReviewE202C2_CellBarInfo>();
	public GameObject mazeEscapeGameCon;
	public GameObject maze;
	public GameObject cell;
	public GameObject obstacle;
	public GameObject spaceCell;
	private GameObject mazeMakePivot;
	public int mazeMakeNum;
	private int mazeMakeCnt;
	private Vector3 bottomWallSize;
	public int mazeCellMinNum;
	public int mazeCellMaxNum;
	private RaycastHit hit;
	private GameObject forwardWall;

	/// <summary>
	/// Measured in Start from the template cell's Bottom collider. Its x is used as the bar width
	/// and its z as the step from one cell to the next.
	/// </summary>
	public Vector3 BottomWallSize {
		get {
			return bottomWallSize;
		}
		set {
			bottomWallSize = value;
		}
	}

	// Use this for initialization
	void Start () {
		// The pivot is a bare GameObject placed on the template cell. Its pose marks where the
		// next bar begins and which way it faces.
		mazeMakePivot = new GameObject();
		mazeMakePivot.transform.position = cell.transform.position;
		mazeMakePivot.transform.parent = this.transform;
		bottomWallSize = cell.transform.FindChild("Bottom").gameObject.collider.bounds.size;
		MakeMaze(null);
		mazeEscapeGameCon.SetActive(true);
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void MakeMaze(ReviewE202C2_CellBarInfo info) {
		// mazeMakeCnt counts the bars built so far, so this stops generation once mazeMakeNum bars
		// exist.
		if(mazeMakeCnt == mazeMakeNum) {
			return;
		}
		ReviewE202C2_CellBarInfo cbi;
		if(info == null) {
			cbi = new ReviewE202C2_CellBarInfo();
			if(mazeMakeCnt == 0) {
				cbi.SetCellNum(firstMazeCellNum);
			}
			else {
				cbi.SetCellRndNum(mazeCellMinNum, mazeCellMaxNum);
			}
			cbi.PivotBeginPos = mazeMakePivot.transform.position;
			cbi.PivotBeginRotation = mazeMakePivot.transform.rotation.eulerAngles;
			this.cellBarInfoList.Add(cbi);
		}
		else {
			cbi = info;
			// On a retry, the wall that was hidden for the last direction is shown again, and the
			// pivot goes back to the bar's start pose before the next direction is tried.
			cbi.ForwardBlockWall.SetActive(true);
			mazeMakePivot.transform.position = cbi.PivotBeginPos;
			mazeMakePivot.transform.rotation = Quaternion.Euler(cbi.PivotBeginRotation);
		}
		if(cbi.DirectionsArrayIndex < cbi.DirectionsArray.Length) {
			// The first bar always runs straight, so both of its entries are forward regardless of
			// what ReviewE202C2_CellBarInfo chose.
			if(mazeMakeCnt == 0) {
				string[] stringArr = new string[] {"forward", "forward"};
				cbi.DirectionsArray = stringArr;
			}
			switch(cbi.DirectionsArray[cbi.DirectionsArrayIndex]) {
			case "left":
				mazeMakePivot.transform.Rotate(new Vector3(0.0f, -90.0f, 0.0f));
				break;
			case "right":
				mazeMakePivot.transform.Rotate(new Vector3(0.0f, 90.0f, 0.0f));
				break;
			default:
				break;
			}
			// The first object straight ahead of the bar's start is hidden to open a way into the
			// new bar. It is kept so a retry can restore it.
			if(Physics.Raycast(cbi.PivotBeginPos, mazeMakePivot.transform.forward, out hit)) {
				cbi.ForwardBlockWall = hit.transform.gameObject;
				cbi.ForwardBlockWall.SetActive(false);
			}
		}
		// Two rays run along the bar's edges at 90% of half the width, reaching CellNum + 2 cells.
		// Any hit means the bar would overlap existing geometry; a bar with no direction left is
		// dropped the same way. Example: with width 1, the rays sit 0.45 to each side of the centre
		// line.
		if(cbi.DirectionsArrayIndex >= cbi.DirectionsArray.Length || Physics.Raycast(
				cbi.PivotBeginPos - (bottomWallSize.x / 2.0f) * mazeMakePivot.transform.right * 0.9f,
				mazeMakePivot.transform.forward, out hit, (cbi.CellNum + 2) * bottomWallSize.z)
				||
				Physics.Raycast(
						cbi.PivotBeginPos + (bottomWallSize.x / 2.0f) * mazeMakePivot.transform.right * 0.9f,
						mazeMakePivot.transform.forward, out hit, (cbi.CellNum + 2) * bottomWallSize.z)) {
			cbi.ForwardBlockWall.SetActive(true);
			mazeMakePivot.transform.rotation = Quaternion.Euler(cbi.PivotBeginRotation);
			if(cbi.DirectionsArrayIndex < cbi.DirectionsArray.Length - 1) {
				cbi.DirectionsArrayIndex++;
				MakeMaze(cbi);
			}
			else {
				// When every direction fails, the count drops to the last built bar, whose name
				// uses that number, and that bar is destroyed. For example, with CellBar00–02
				// built and the fourth bar failing, mazeMakeCnt goes from 3 to 2, CellBar02 is
				// removed, and its entry is resumed with its next direction.
				--mazeMakeCnt;
				if(maze.transform.FindChild("CellBar" + mazeMakeCnt.ToString("00"))) {
					DestroyImmediate(maze.transform.FindChild("CellBar" + mazeMakeCnt.ToString("00")).gameObject);
				}
				// The bar is removed here and then resumed through the previous entry. If it is
				// the only entry, the list ends up empty and generation stops.
				cellBarInfoList.RemoveAt(cellBarInfoList.Count - 1);
				if(cellBarInfoList.Count == 0) {
					return;
				}
				MakeMaze(cellBarInfoList[cellBarInfoList.Count - 1]);
			}
		}
		else if(
				!Physics.Raycast(
						cbi.PivotBeginPos - (bottomWallSize.x / 2.0f) * mazeMakePivot.transform.right * 0.9f,
						mazeMakePivot.transform.forward, out hit, (cbi.CellNum + 2) * bottomWallSize.z)
				&&
				!Physics.Raycast(
						cbi.PivotBeginPos + (bottomWallSize.x / 2.0f) * mazeMakePivot.transform.right * 0.9f,
						mazeMakePivot.transform.forward, out hit, (cbi.CellNum + 2) * bottomWallSize.z)) {
			GameObject cellBarClone = new GameObject();
			cellBarClone.name = "CellBar" + mazeMakeCnt.ToString("00");
			cellBarClone.transform.parent = maze.transform;
			GameObject cellClone = null;
			GameObject obstacleClone = null;
			for(int i = 0; i < cbi.CellNum; ++i) {
				// The pivot steps one cell forward before each cell is placed, so it ends at the
				// bar's last cell. For example, CellNum 4 with z 2 moves it 8 units.
				mazeMakePivot.transform.position += mazeMakePivot.transform.forward * bottomWallSize.z;
				cellClone = Instantiate(cell, mazeMakePivot.transform.position, mazeMakePivot.transform.rotation) as GameObject;
				cellClone.name = "Cell" + i.ToString("00");
				cellClone.transform.parent = cellBarClone.transform;
				cbi.Cells[i] = cellClone;
				// The last cell of every bar except the final one gets an obstacle and, one step
				// beyond it, a space cell. The obstacle keeps the template's offset from the
				// template cell, is moved back one cell, and is turned 180°.
				if(i == cbi.CellNum - 1 && mazeMakeCnt != mazeMakeNum - 1) {
					obstacleClone = Instantiate(obstacle, cellClone.transform.position + (obstacle.transform.position - cell.transform.position) - mazeMakePivot.transform.forward * bottomWallSize.z, cbi.Cells[i].transform.rotation) as GameObject;
					cbi.Obstacle = obstacleClone;
					obstacleClone.transform.parent = cbi.Cells[i].transform;
					obstacleClone.transform.Rotate(Vector3.up * 180.0f);
					obstacleClone.name = obstacle.name;
					obstacleClone.SetActive(true);
					cellClone = Instantiate(spaceCell, mazeMakePivot.transform.position + (mazeMakePivot.transform.forward * bottomWallSize.z), mazeMakePivot.transform.rotation) as GameObject;
					cellClone.transform.parent = cellBarClone.transform;
					cellClone.name = spaceCell.name;
					cbi.SpaceCell = cellClone;
				}
			}
			// The direction index advances, so if backtracking comes back to this bar, it is
			// rebuilt in its next direction.
			cbi.DirectionsArrayIndex++;
			++mazeMakeCnt;
			// The next bar starts from the pivot's end pose.
			MakeMaze(null);
		}
	}
}
