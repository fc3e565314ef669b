using UnityEngine;

/// <summary>
/// Follows the target only on the axes that are switched on, re-easing through iTween every frame
/// instead of snapping.
/// </summary>
public class FallowTarget_e209w4_G3 : MonoBehaviour {
	
	public Transform target;
	public bool x;
	public bool y;
	public bool z;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(x)iTween.MoveUpdate(gameObject, iTween.Hash("x", target.position.x));
		if(y)iTween.MoveUpdate(gameObject, iTween.Hash("y", target.position.y));
		if(z)iTween.MoveUpdate(gameObject, iTween.Hash("z", target.position.z));
	}
}
