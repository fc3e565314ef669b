/// <summary>
/// Marks one star on a cutting path: it carries its order index and a z rotation for the scissors,
/// and flips itself on trigger events. Leaving the hand touch collider turns it to y 180. Being
/// entered by the scissors collider turns it back to y 0 and disables its collider so it triggers
/// no more. Stage1Controller reads index and addZaxis and starts the pulsing scale.
/// </summary>
public class GuideStarItem_242C1 : UnityEngine.MonoBehaviour
{
	
	
	public int index;
	public float addZaxis;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
        
	}
    
    public virtual void OnTriggerExit (UnityEngine.Collider other)
	{
		// Matches the other collider's object name exactly; only the y Euler angle changes, and x
		// and z are kept.
		if (other.gameObject.name.ToString() == "UI_effhand_touch") {
			UnityEngine.Quaternion rotation = transform.rotation;
			UnityEngine.Vector3 angles = rotation.eulerAngles;
			angles.y = 180;
			rotation.eulerAngles = angles;
			transform.rotation = rotation;
		}
	}
	
	public virtual void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.gameObject.name.ToString() == "scissors_crop_242") {
			UnityEngine.Quaternion rotation = transform.rotation;
			UnityEngine.Vector3 angles = rotation.eulerAngles;
			angles.y = 0;
			rotation.eulerAngles = angles;
			transform.rotation = rotation;
            
            SetCollider(false);
		}
	}
    
    public virtual void SetCollider (bool b)
	{
		// A sphere collider takes precedence over a box collider; with neither, the call does
		// nothing.
		if (gameObject.GetComponent(typeof(UnityEngine.SphereCollider))) {
			((UnityEngine.SphereCollider) gameObject.GetComponent(typeof(UnityEngine.SphereCollider))).enabled = b;
		} else if (gameObject.GetComponent(typeof(UnityEngine.BoxCollider))) {
			((UnityEngine.BoxCollider) gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = b;
		}
	}
	
	public virtual int GetIndex ()
	{
		return index;
	}
	
	public virtual float GetZaxis ()
	{
		return addZaxis;
	}
	
	public virtual void StartZoomInOutEffect ()
	{
		UnityEngine.MonoBehaviour.print("StartZoomInOutEffect()");
		// The target is 1.1 times the scale at the moment of the call, ping-ponging on a 0.3 s
		// cycle.
		iTween.ScaleTo(gameObject, iTween.Hash(new object[]{"x", transform.localScale.x * 1.1f, "y", transform.localScale.y * 1.1f, "z", transform.localScale.z * 1.1f, "Time", 0.3f, "LoopType", "PingPong"}));
	}
	
	public virtual void Main ()
	{
	}
	
}
