/// <summary>
/// Moves the scissors to a star. SetMoveTarget turns on startAni and tweens there over moveTime,
/// then MoveComplete turns on stopAni. RotateZaxis adds a z rotation, and Stage1Controller passes
/// each star's addZaxis to it. Neither animation object is switched off here.
/// </summary>
public class Scissors_242C1 : UnityEngine.MonoBehaviour
{
	
	
	public UnityEngine.GameObject startAni;
	public UnityEngine.GameObject stopAni;
	public UnityEngine.GameObject moveTarget;
	public float moveTime;
	
	public Scissors_242C1 ()
	{
		moveTime = 0.15f;
	}
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
        
	}
	
	public virtual void SetMoveTarget (UnityEngine.GameObject gb)
	{
		moveTarget = gb;
		startAni.SetActive(true);
		iTween.MoveTo(gameObject, iTween.Hash(new object[]{"position", moveTarget.transform.position, "time", moveTime, "easeType", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject}));
	}
	
	public virtual void MoveComplete ()
	{
		stopAni.SetActive(true);
	}
	
	public virtual void RotateZaxis (float fz)
	{
		// With time 0 the added rotation takes effect at once, and it accumulates with earlier
		// calls.
		iTween.RotateAdd(gameObject, iTween.Hash(new object[]{"z", fz, "time", 0}));
	}
	
	public virtual void Main ()
	{
	}
	
}
