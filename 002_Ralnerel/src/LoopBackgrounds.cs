/*
 * Scrolls a ring of background pieces endlessly in one direction. Start reverses the array for
 * "right". It then records the first piece's local position as the wrap line and the last piece's
 * as the respawn spot. Each FixedUpdate, the matching move method checks whether the piece at
 * secondBackgroundIndex has reached the wrap line. If so, it sends the previous piece back to the
 * respawn spot and advances the index cyclically. Every piece is then translated by speed times
 * deltaTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoopBackgrounds : MonoBehaviour {
	
	public GameObject[] targetBackground;
	public float speed;
	/// <summary>
	/// Lower-cased in Start. "left", "right" and "up" move the pieces. "down" and any other value
	/// move nothing.
	/// </summary>
	public string direction;
	
	
	private int backgroundNum ;
	private Vector3 startObjPosition;
	private Vector3 endObjPostion;
	private int secondBackgroundIndex;
	private bool isSwitchOn;


	
	void Start () {
		isSwitchOn = false;
		backgroundNum = targetBackground.Length;
		Debug.Log("background Num" + backgroundNum);
		
		
		// Index 1 requires at least two pieces; with only one, the first wrap check indexes past
		// the end.
		secondBackgroundIndex = 1;
		
		direction = direction.ToLower();
		
		if (direction == "right") 
		{
			// Reversing moves the last inspector entry to index 0, so the wrap line and respawn
			// spot come from the opposite ends.
			reversGameObject(targetBackground, 0, backgroundNum - 1);
		}
		
		
		startObjPosition = targetBackground[0].transform.localPosition;
		endObjPostion = targetBackground[backgroundNum-1].transform.localPosition;
		
		isSwitchOn = true;
		
		
		
	}
	
	private static Dictionary<string, int> bms;
	
	void FixedUpdate () {
		
		// Skips frames until Start has set up positions and indices.
		if(!isSwitchOn)	return;
		switch (this.direction)
		{
			case "left" :
				leftMove();
				break;
			case "right" :
				rightMove();
				break;
			case "up" :
				upMove();
				break;
			case "down" :
				break;
		}
	}
	
	/// <summary>
	/// Swaps elements from both ends toward the middle, in place. For example, indices 0 to 3 swap
	/// 0 with 3, then 1 with 2, and stop when the start index passes the last index.
	/// </summary>
	GameObject[] reversGameObject (GameObject[] gameobjects, int startIndex, int lastIndex) 
	{
		while (startIndex < lastIndex)
		{
			GameObject temp = gameobjects[startIndex];
			gameobjects[startIndex++] = gameobjects[lastIndex];
			gameobjects[lastIndex--] = temp;
		}
		
		return gameobjects;
	}

	
	private void leftMove(){
		if ( startObjPosition.x >= targetBackground[secondBackgroundIndex].transform.localPosition.x)
		{
			// Previous index with wraparound. For example, with 4 pieces, index 0 gives 3 and
			// index 2 gives 1.
			int last = (secondBackgroundIndex == 0) ? backgroundNum - 1 : secondBackgroundIndex - 1;
			// The piece before the one now at the wrap line jumps to the recorded end position,
			// which keeps the ring closed.
			targetBackground[last].transform.localPosition = endObjPostion;
			
			secondBackgroundIndex++;
			if (secondBackgroundIndex == backgroundNum) secondBackgroundIndex = 0;
		
		}
		for (int i = 0; i < backgroundNum; i++) 
		{
			// Translate without a Space argument moves along each piece's local axes.
			targetBackground[i].transform.Translate(Vector3.left * speed * Time.deltaTime);
		}
	}
	
	private void rightMove(){
			// Mirror of leftMove: the test uses <= because the pieces travel toward +x.
			if ( startObjPosition.x <= targetBackground[secondBackgroundIndex].transform.localPosition.x)
		{
			int last = (secondBackgroundIndex == 0) ? backgroundNum - 1 : secondBackgroundIndex - 1;
			targetBackground[last].transform.localPosition = endObjPostion;
			
			secondBackgroundIndex++;
			if (secondBackgroundIndex == backgroundNum) secondBackgroundIndex = 0;
		
		}
		for (int i = 0; i < backgroundNum; i++) 
		{
			targetBackground[i].transform.Translate(Vector3.right * speed * Time.deltaTime);
		}
	}
	
	private void upMove(){
		// With zero speed, the method returns before the wrap check, so pieces stay where they
		// are.
		if(speed == 0) return;
		
		// Checks z because the pieces move along Vector3.back; the wrap fires once z reaches the
		// first piece's starting z or lower.
		if ( startObjPosition.z >= targetBackground[secondBackgroundIndex].transform.localPosition.z)
		{
			int last = (secondBackgroundIndex == 0) ? backgroundNum - 1 : secondBackgroundIndex - 1;
			targetBackground[last].transform.localPosition = endObjPostion;
			
			secondBackgroundIndex++;
			if (secondBackgroundIndex == backgroundNum) secondBackgroundIndex = 0;
		
		}
		for (int i = 0; i < backgroundNum; i++) 
		{
			targetBackground[i].transform.Translate(Vector3.back * speed * Time.deltaTime);
		}
	}
	
	private void downMove(){
		
	}
	
	/// <summary>
	/// The new speed takes effect on the next FixedUpdate.
	/// </summary>
	private void chageSpeed(float _speed){
		speed = _speed;
	}
}
