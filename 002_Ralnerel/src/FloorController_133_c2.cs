using UnityEngine;

public class FloorController_133_c2 : MonoBehaviour {
	
	public GameObject[] bgWall;
	
	float moveHeight = 5.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// half 1 raises the first half of bgWall and half 2 the second half by 5.2; with an odd
	/// length the middle wall belongs to the second half.
	/// </summary>
	void UpWall (int half)
	{
		Debug.Log ("upwall");
		if (half == 1)
		{
			for(int i=0; i<bgWall.Length/2; i++)
			{
				Vector3 pos = bgWall[i].transform.position;
				pos.y += 5.2f;
				bgWall[i].transform.position = pos;
			}
		}
		else if (half == 2)
		{
			for(int i=bgWall.Length/2; i<bgWall.Length; i++)
			{
				Vector3 pos = bgWall[i].transform.position;
				pos.y += 5.2f;
				bgWall[i].transform.position = pos;
			}
		}
	}
}
