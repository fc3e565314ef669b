/*
 * Turns this object each frame to face targetObject. The target can be set to any transform,
 * cleared so the object stops turning, or pointed at mainCamera.
 */
using UnityEngine;

[System.Serializable]
public class Ghost_s210C1 : MonoBehaviour {

	public Transform targetObject;
	public GameObject mainCamera;

	// Use this for initialization
	public virtual void Start () {

	}

	// Update is called once per frame
	public virtual void Update () {
		if( targetObject != null )
			transform.LookAt(targetObject.transform);
	}
	
	public virtual void SetTargetObject ( Transform t  ) {
		targetObject = t;
	}
	
	public virtual void NullTargetObject () {
		targetObject = null;
	}

	public virtual void TargetCamera () {
		targetObject = mainCamera.transform;
	}

	public virtual void Main(){}
}
