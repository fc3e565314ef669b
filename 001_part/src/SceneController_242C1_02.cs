/*
 * Builds copies of two scene objects and later hides them. Start calls FindMakeObject, which looks
 * up objects named _MakeWall and _MakeRoof, scales each one found to 1.7 and clones it at every
 * point of its matching point array. The original and its clones go into wallArray or roofArray.
 * StartFlyAction deactivates every recorded object, and DestroyObject destroys only the two
 * originals.
 */
using System;

public class SceneController_242C1_02 : UnityEngine.MonoBehaviour
{
	
	
    public UnityEngine.GameObject makeWall;
	public UnityEngine.GameObject makeRoof;
	public UnityEngine.Transform[] wallPoint;
	public UnityEngine.Transform[] roofPoint;
	public UnityEngine.GameObject[] wallArray;
	public UnityEngine.GameObject[] roofArray;
	public UnityEngine.Vector3 force;
	public bool rotation;
	
	public SceneController_242C1_02 ()
	{
		this.rotation = true;
	}
	
	public virtual void Start ()
	{
		FindMakeObject();
	}
	
	public virtual void Update ()
	{

	}
	
	public virtual void FindMakeObject ()
	{
		makeWall = UnityEngine.GameObject.Find("_MakeWall");
		makeRoof = UnityEngine.GameObject.Find("_MakeRoof");
		int index;
		UnityEngine.Transform point;
		UnityEngine.GameObject clone;
		// The implicit bool conversion is false when Find returned nothing, so a missing object
		// leaves its array as set in the inspector.
		if ((bool) (UnityEngine.Object) makeWall) {
			index = 0;
			// The original goes in slot 0 and the clones follow, so with 3 wall points slots 0 to
			// 3 are filled. wallArray must therefore hold at least wallPoint.Length + 1 entries.
			wallArray[index++] = makeWall;
			// Scaling happens before cloning, so each clone inherits the 1.7 scale.
			makeWall.gameObject.transform.localScale = new UnityEngine.Vector3(1.7f, 1.7f, 1.7f);
			UnityEngine.Transform[] wallPoints = wallPoint;
			for (int i = 0, count = wallPoints.Length; i < count; i++ ) {
				point = wallPoints[i];
				clone = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(makeWall.gameObject, point.position, point.rotation);
				wallArray[index++] = clone;
			}
		}
		if ((bool) (UnityEngine.Object) makeRoof) {
			index = 0;
			roofArray[index++] = makeRoof;
			makeRoof.gameObject.transform.localScale = new UnityEngine.Vector3(1.7f, 1.7f, 1.7f);
			UnityEngine.Transform[] roofPoints = roofPoint;
			for (int i = 0, count = roofPoints.Length; i < count; i++ ) {
				point = roofPoints[i];
				clone = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(makeRoof.gameObject, point.position, point.rotation);
				roofArray[index++] = clone;
			}
		}
	}
	
	public virtual void StartFlyAction ()
	{
		UnityEngine.GameObject[] walls = wallArray;
		for (int i = 0, count = walls.Length; i < count; i++ ) {
			// Every slot must hold an object, so the array length has to match the number
			// FindMakeObject filled; a null slot throws here.
			walls[i].SetActive(false);
		}
		UnityEngine.GameObject[] roofs = roofArray;
		for (int i = 0, count = roofs.Length; i < count; i++ ) {
			roofs[i].SetActive(false);
		}
	}
	
	public virtual void DestroyObject ()
	{
		// Clones stay in the scene; only the originals found by name are destroyed.
		if ((bool) (UnityEngine.Object) makeWall) {
			UnityEngine.Object.Destroy(makeWall);
		}
		if ((bool) (UnityEngine.Object) makeRoof) {
			UnityEngine.Object.Destroy(makeRoof);
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
