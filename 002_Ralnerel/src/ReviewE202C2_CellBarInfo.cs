/*
 * Holds the state of one maze corridor while the generator tries to place it. It keeps the two
 * turn directions in a random order and an index of the next one to try. It records the pivot
 * position and rotation where the corridor starts, plus the cell count with a matching cell array.
 * It also keeps the objects the generator created or hid for this corridor.
 */
using UnityEngine;

public class ReviewE202C2_CellBarInfo
{
	string[] directionsArray = {"left", "right"};
	public string[] DirectionsArray{
		get{ return directionsArray;}
		set{ directionsArray = value;}
	}
	
	GameObject[] cells;
	public GameObject[] Cells{
		get{ return cells;}
		set{ cells = value;}
	}
	
	GameObject spaceCell;
	public GameObject SpaceCell{
		get{ return spaceCell;}
		set{ spaceCell = value;}
	}
	
	GameObject forwardBlockWall;
	public GameObject ForwardBlockWall{
		get{ return forwardBlockWall;}
		set{ forwardBlockWall = value;}
	}
	
	GameObject obstacle;
	public GameObject Obstacle{
		get{ return obstacle;}
		set{ obstacle = value;}
	}
	
	Vector3 pivotBeginPos;
	public Vector3 PivotBeginPos{
		get{ return pivotBeginPos;}
		set{ pivotBeginPos = value;}
	}
	
	Vector3 pivotBeginRotation;
	public Vector3 PivotBeginRotation{
		get{ return pivotBeginRotation;}
		set{ pivotBeginRotation = value;}
	}
	
	int directionsArrayIndex;
	public int DirectionsArrayIndex{
		get{ return directionsArrayIndex;}
		set{ directionsArrayIndex = value;}
	}
	
	int cellNum;
	public int CellNum{
		get{ return cellNum;}
		set{ cellNum = value;}
	}
	
	/// <summary>
	/// Replaces the cell array with a new empty one of length num, so any earlier cell references
	/// held here are dropped.
	/// </summary>
	public void SetCellNum(int num)
	{
		cellNum = num;
		cells = new GameObject[cellNum];
	}
	
	public void SetCellRndNum(int min, int max)
	{
		// Random.Range on ints excludes its upper bound, so max+1 makes max reachable; with min 3
		// and max 5 the count is 3, 4 or 5.
		cellNum = Random.Range(min, max+1);
		cells = new GameObject[cellNum];
	}
	
	public ReviewE202C2_CellBarInfo()
	{
		// Shuffles by swapping two random slots once per entry; with the two default entries, each
		// swap either leaves the order alone or flips it.
		for(int i=0; i<directionsArray.Length; ++i)
		{
			int randomInt = Random.Range(0, directionsArray.Length);
			int randomInt2 = Random.Range(0, directionsArray.Length);
			
			string temp = directionsArray[randomInt];
			directionsArray[randomInt] = directionsArray[randomInt2];
			directionsArray[randomInt2] = temp;
		}
	}
}
