/// <summary>
/// Moves and turns this piece between three anchor transforms, start, target and end, with iTween,
/// and turns on a sound object when heading to target or end. On success it swaps two output
/// objects. Start fills in a start anchor if none is set, ChangeTransform lets other code swap any
/// anchor, and MoveTransform reads whichever anchor is current at the moment it is called. Both
/// tweens of a move run linearly over moveTime, and only the position tween reports back through
/// MoveComplete.
/// </summary>
public class ColorpaperItem_242C1 : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.GameObject gameController;
	public float moveTime;
    
	public UnityEngine.Transform startTransform;
	public UnityEngine.Transform targetTransform;
	public UnityEngine.Transform endTransform;
    
    public UnityEngine.GameObject outputShowObject;
    public UnityEngine.GameObject outputHiddenObject;
    
    public UnityEngine.GameObject soundInput;
    public UnityEngine.GameObject soundOutput;
    
	public ColorpaperItem_242C1 ()
	{
		// Default length in seconds for both the move and the rotation of one step; a value set in
		// the inspector replaces it.
		moveTime = 0.3f;
    }
    
    public virtual void Start ()
	{
		// The start anchor is the one set in the inspector, or else a snapshot of this object's
		// starting pose, so moving the piece does not move its start point. ChangeTransform can
		// replace the anchor.
		if (startTransform == null) {
			UnityEngine.GameObject anchor = new UnityEngine.GameObject(name + "_start");
			anchor.transform.SetParent(transform.parent, false);
			anchor.transform.position = transform.position;
			anchor.transform.rotation = transform.rotation;
			startTransform = anchor.transform;
		}
	}
    
    public virtual void Update ()
	{
        
	}
    
    public virtual void MoveTransform (string s)
	{
		// Any key other than the three strings below is ignored, and the move back to start plays
		// no sound.
		if (s == "start") {
			// The rotation target is given as Euler angles, so the piece turns to the anchor's
			// orientation in the same time it takes to reach the anchor's position.
			iTween.MoveTo(gameObject, iTween.Hash(new object[]{"position", startTransform.position, "time", moveTime, "easeType", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject}));
			iTween.RotateTo(gameObject, iTween.Hash(new object[]{"rotation", startTransform.rotation.eulerAngles, "time", moveTime, "easeType", iTween.EaseType.linear}));
		} else if (s == "target") {
            
            // Nothing here switches soundInput or soundOutput off again.
            soundInput.SetActive(true);
            
			iTween.MoveTo(gameObject, iTween.Hash(new object[]{"position", targetTransform.position, "time", moveTime, "easeType", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject}));
			iTween.RotateTo(gameObject, iTween.Hash(new object[]{"rotation",  targetTransform.rotation.eulerAngles, "time", moveTime, "easeType", iTween.EaseType.linear}));
		} else if (s == "end") {
            
            soundOutput.SetActive(true);
            
			iTween.MoveTo(gameObject, iTween.Hash(new object[]{"position", endTransform.position, "time", moveTime, "easeType", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject}));
			iTween.RotateTo(gameObject, iTween.Hash(new object[]{"rotation", endTransform.rotation.eulerAngles, "time", moveTime, "easeType", iTween.EaseType.linear}));
		}
	}

    /// <summary>
    /// Replaces one anchor with t, so later MoveTransform calls with the same key head to t.
    /// Unknown keys leave all anchors unchanged, and a null t makes the next move to that key fail
    /// when it reads the position.
    /// </summary>
    public virtual void ChangeTransform (string s, UnityEngine.Transform t)
	{
		if (s == "start") {
			startTransform = t;
		} else if (s == "target") {
			targetTransform = t;
		} else if (s == "end") {
			endTransform = t;
		}
	}
    
    /// <summary>
    /// iTween calls this on this object when a position tween ends; it is empty here and virtual.
    /// </summary>
    public virtual void MoveComplete ()
	{
	}
    
    public virtual void SuccessAction ()
	{
        // Shows one output object and hides the other; both must be assigned.
        outputShowObject.SetActive(true);
        outputHiddenObject.SetActive(false);        
    }
    
    public virtual void Main ()
	{
	}
}
