using UnityEngine;

/// <summary>
/// A tappable item; index ties it to a round and bCorrect marks the right answer.
/// </summary>
public class E301C7_GameItem : MonoBehaviour
{
	public Animation animationTarget;
	public string animationName;
	public int index;
	
	public bool bCorrect; // true : success

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Sent by the controller on a correct tap; animationName has to exist in animationTarget's
	/// clips.
	/// </summary>
	void SetSuccessStep()
	{
		animationTarget.Play (animationName);
	}
}
