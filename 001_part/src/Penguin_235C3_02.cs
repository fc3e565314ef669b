/*
 * An idle penguin driven by an Animator that flaps its wings at random. SetPoint places it on a
 * spawn point and copies that point's exit path. GetOut then walks it along the path one leg at a
 * time: each leg turns it toward the next point for 0.5 s, then moves it there after a 0.5 s delay
 * in the time stored on that point's OutPoint. The legs chain through the oncomplete of
 * NextMovePath until iter reaches the end of the path.
 */
using UnityEngine;

[System.Serializable]
public class Penguin_235C3_02 : MonoBehaviour
{
	
	
	public Transform myPoint; 
	private Animator myAni;
	private Transform[] outPathPoint; 
	private int iter; 
	
	// Use this for initialization
	virtual public void Start ()
	{
		myAni = GetComponent(typeof(Animator)) as Animator;
	}
	
	virtual public void FixedUpdate ()
	{
		// The flap chance is 1 in 700 per physics step; at Unity's default 50 steps per second,
		// that averages one flap every 14 s.
		RandomAni();
		
	}
	
	virtual public void SetPoint (Transform t)
	{
		myPoint = t; 
		gameObject.transform.position = myPoint.position; 
		gameObject.transform.localRotation = myPoint.localRotation; 
		// GetOut reads this array, so SetPoint must run before it, and the point must carry a
		// Point_235C3_02.
		outPathPoint = (myPoint.GetComponent(typeof(Point_235C3_02)) as Point_235C3_02).GetPathPoint(); 
	}
	
	virtual public void SetCollider (bool b)
	{
		// A sphere collider takes precedence; a box collider is toggled only if there is no sphere
		// collider.
		if (gameObject.GetComponent(typeof(SphereCollider)))
			(gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b; 
		else if (gameObject.GetComponent(typeof(BoxCollider)))
			(gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b; 
		
	}
	
	/// <summary>
	/// Starts the first leg at iter 0, which needs a non-empty path. After that, NextMovePath
	/// continues from the incremented iter.
	/// </summary>
	virtual public void GetOut ()
	{		
		iTween.LookTo(gameObject, iTween.Hash("looktarget", outPathPoint[iter].transform.position, 
												"time", 0.5f));
		float _time = (outPathPoint[iter].gameObject.GetComponent(typeof(OutPoint_235C3_02)) as OutPoint_235C3_02).GetTime();
		iTween.MoveTo(gameObject, iTween.Hash("position", outPathPoint[iter++].transform.position, 
												"time", _time, 
												"easeType", iTween.EaseType.linear,
												"delay", 0.5f,
												"oncomplete", "NextMovePath",
		 										"oncompletetarget", gameObject));
	}
	
	virtual public void NextMovePath ()
	{
		// Stops once iter equals the path length, leaving the penguin on the last point.
		if (iter < outPathPoint.Length)
		{ 
			iTween.LookTo(gameObject, iTween.Hash("looktarget", outPathPoint[iter].transform.position, 
												"time", 0.5f));
			float _time = (outPathPoint[iter].gameObject.GetComponent(typeof(OutPoint_235C3_02)) as OutPoint_235C3_02).GetTime();
			iTween.MoveTo(gameObject, iTween.Hash("position", outPathPoint[iter++].transform.position, 
												"time", _time, 
												"easeType", iTween.EaseType.linear,
												"delay", 0.5f,
												"oncomplete", "NextMovePath",
		 										"oncompletetarget", gameObject));
		}
	}
	
	virtual public void RandomAni ()
	{
		if (Random.Range(0, 700) == 0)
		{
			AniWing();
		}
	}
	
	/// <summary>
	/// Starts the one-shot action and switches the loops off. StopAnimation clears Action again
	/// after 0.6 s.
	/// </summary>
	virtual public void AniWing ()
	{
		myAni.SetBool("NextLoopAction", false);
		myAni.SetBool("LoopAction", false);
		myAni.SetBool("Action", true);
		myAni.SetFloat("ActionType", 7);
		Invoke("StopAnimation", 0.6f);

	}
	
	virtual public void StopAnimation ()
	{
		myAni.SetBool("NextLoopAction", false);
		myAni.SetBool("LoopAction", false);
		myAni.SetBool("Action", false);
	}
	
	/// <summary>
	/// Starts the looping action with the given LoopActionType and turns the one-shot action off.
	/// </summary>
	virtual public void AniWalk (int i)
	{
		myAni.SetBool("NextLoopAction", false);
		myAni.SetBool("LoopAction", true);
		myAni.SetBool("Action", false);
		myAni.SetFloat("LoopActionType", i);


	}
	
	
	virtual public void Main ()
	{
		
	}
}
