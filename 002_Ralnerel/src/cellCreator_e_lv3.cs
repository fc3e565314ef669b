/*
 * Builds a closed ring of cell copies around a rectangle and then hands the board to the home
 * controller. Start measures the template's footprint from its renderer bounds on x and z.
 * CheckDivisor turns cellCount into side lengths, and CreateCell instantiates, names, links and
 * places the cells. Init is sent last with the name prefix, because the controller finds each cell
 * by prefix plus index.
 */
using UnityEngine;
using System.Collections.Generic;

public class cellCreator_e_lv3 : MonoBehaviour {
	public GameObject cellForInstance;
	public GameObject cellGroupParent;
	public int cellCount;
	/// <summary>
	/// Unused by this class.
	/// </summary>
	int sumOfCellDivisor;
	public int width;
	public int height;
	public GameObject[] cell;
	public float cell_width;
	public float cell_height;
	string cellName = "i_cell_";
	List<int> cellDivisor = new List<int>();
	public HomeControllerForCellCreator_e_lv3 homeCon;
	public bool isHighPriorityWidth = true;
	
	// Use this for initialization
	void Start () {
		cellDivisor.Clear();
		cell_width = cellForInstance.renderer.bounds.size.x;
		cell_height = cellForInstance.renderer.bounds.size.z;
		
		CheckDivisor();
		Boarding();

		homeCon.SendMessage("Init", cellName);
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Below 4, it only logs, and width and height keep their Inspector values. An odd count is
	/// raised by one. For example, 10 gives width 3 and height 2, or 2 and 3 when width has no
	/// priority, and 12 gives 3 and 3. Twice width plus twice height equals the count.
	/// </summary>
	void CheckDivisor(){
		if (cellCount < 4) {
			Debug.Log("cellCount - " + cellCount + " ::: value is lower than 4");
			return;
		}

		if (cellCount % 2 == 1) {
			Debug.Log("cellCount - " + cellCount + " ::: value is odd number");
			Debug.Log("cellCount =>> " + (cellCount + 1));
			cellCount++;
		}

		switch(cellCount % 4) {
			case 0 :
				width = cellCount / 4;
			height = cellCount / 4;
				break;
			case 2 :
				if(isHighPriorityWidth) {
					width = cellCount / 4 + 1;
					height = cellCount / 4;
				}
				else {
					width = cellCount / 4;
					height = cellCount / 4 + 1;
				}
				break;
			default :
				Debug.Log("cellCount - " + cellCount + " ::: value is inconsistent!");
				break;
		}
	}
	
	void Boarding() {
		CreateCell();
	}

	void Swap() {
		int temp = height;
		height = width;
		width = temp;
	}

	void CreateCell(){
		cell = new GameObject[cellCount];
		for (int i = 0; i < cellCount; i++) {
			cell[i] = Instantiate(cellForInstance) as GameObject;
			
			cell[i].transform.parent = cellGroupParent.transform;
			// Each cell is linked from its predecessor, and the last one points back to cell 0,
			// closing the loop that CharMove walks.
			if(i == cellCount - 1) {
				cell[i-1].GetComponent<cellClass_e_lv3>().nextCell = cell[i];
				cell[i].GetComponent<cellClass_e_lv3>().nextCell = cell[0];
			} else if(i > 0) {
				cell[i-1].GetComponent<cellClass_e_lv3>().nextCell = cell[i];
			}
			// cell 위치 셋팅
			cell[i].SetActive(true);
			cell[i].name = cellName + i;

			// For 10 cells with width 3 and height 2, cells 1 to 3 step +x, 4 to 5 step +z, 6 to 8
			// step -x and 9 steps -z. That leaves cell 9 one step from cell 0.
			if ( i == 0) {
				Debug.Log("cell : " + i + " - start");
				// The first copy sits exactly where the template is placed in the scene.
				cell[i].transform.position = cellForInstance.transform.position;
			} else if (i <= width) {
				Vector3 tempPos = cell[i-1].transform.position;
				tempPos.x += cell_width;
				cell[i].transform.position = tempPos;
			} else if (i <= width + height) {
				Vector3 tempPos = cell[i-1].transform.position;
				tempPos.z += cell_height;
				cell[i].transform.position = tempPos;
			} else if (i <= width * 2 + height) {
				Vector3 tempPos = cell[i-1].transform.position;
				tempPos.x -= cell_width;
				cell[i].transform.position = tempPos;
			} else {
				Vector3 tempPos = cell[i-1].transform.position;
				tempPos.z -= cell_height;
				cell[i].transform.position = tempPos;
			}
		}
	}
}
