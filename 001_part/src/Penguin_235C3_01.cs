/*
 * A penguin that walks and then jumps. Start walks the outer object to the first movePoint over 3
 * s, and when that walk completes, EndMove starts the first jump. Each jump moves outer to a
 * jumpPoint while inner rises and falls by lobHeight. JumpSuccess waits 0.3 s and then starts the
 * next jump. The jumpCount <= 2 test allows indices 0, 1 and 2, so there are three jumps and
 * jumpPoint needs at least three entries; the last JumpSuccess calls EndMove, which then does
 * nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Penguin_235C3_01 : MonoBehaviour
{
	
	
	public GameController_235C3_01 GameController; 
	public GameObject player;  
	public GameObject inner; 
	public GameObject outer;
	public GameObject aniWalkStart; 
	public GameObject aniJumpStart; 
	public GameObject aniIdle; 
	public Transform[] movePoint; 
	public Transform[] jumpPoint; 
	public float lobHeight; 
	public float lobTime; 
	private int moveCount; 
	private int jumpCount; 
	
	// Use this for initialization
	virtual public void Start ()
	{ 
		// Uses movePoint[0] and leaves moveCount at 1.
		GotoWalk(movePoint[moveCount++].position);
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	
	}
	
	/// <summary>
	/// Every tween starts after 0.3 s. The rise lasts lobTime, the fall starts at lobTime+0.3, and
	/// outer arrives, firing JumpSuccess, at lobTime+0.3, just as the fall begins. For example,
	/// with lobTime 1, the rise runs from 0.3 to 1.3 s and the fall from 1.3 to 2.3 s.
	/// </summary>
	virtual public void Jump (Vector3 targetPos)
	{
		aniJumpStart.SetActive(true); 
		iTween.MoveBy(inner, iTween.Hash("y", lobHeight, "time", lobTime, 
		"delay", 0.3f ,"easeType", iTween.EaseType.easeOutQuad));
		
		iTween.MoveBy(inner, iTween.Hash("y", -lobHeight, "time", lobTime, 
		"delay", lobTime + 0.3f ,"easeType", iTween.EaseType.easeInCubic));
		
		iTween.MoveTo(outer, iTween.Hash("position", targetPos, "time", lobTime, 
		"delay", 0.3f ,"easeType", iTween.EaseType.linear,
		"oncomplete", "JumpSuccess",
		"oncompletetarget", gameObject));
	}
	
	virtual public IEnumerator JumpSuccess()
	{
		yield return new WaitForSeconds(0.3f);
		
		if (jumpCount <= 2)
		{
			Jump( jumpPoint[jumpCount++].position);
		}
		else 
		{
			EndMove();
		}
	}
	
	virtual public void GotoWalk (Vector3 targetPos)
	{
		aniWalkStart.SetActive(true); 
		iTween.MoveTo(outer, iTween.Hash("position", targetPos, "time", 3 ,"easeType", iTween.EaseType.linear,
										"oncomplete", "EndMove",
										"oncompletetarget", gameObject));
	}
	
	virtual public void EndMove ()
	{
		if (jumpCount <= 2)
		{
			Jump( jumpPoint[jumpCount++].position);
		}
	}
		
	virtual public void Main ()
	{
	}	
}
