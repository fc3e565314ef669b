using System;

/// <summary>
/// Finds the wall and roof templates by name, clones them at set points, and collects originals and
/// clones into arrays.
/// </summary>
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
		// The names must match scene objects exactly. When one is missing, that whole branch is
		// skipped.
		makeWall = UnityEngine.GameObject.Find("_MakeWall");
		makeRoof = UnityEngine.GameObject.Find("_MakeRoof");
		int local0;
		UnityEngine.Transform local1;
		UnityEngine.GameObject local2;
		int local3;
		int local4;
		UnityEngine.Transform local5;
		UnityEngine.GameObject local6;
		int local7;
		// Slot 0 holds the template, and clones follow. wallArray needs at least wallPoint.Length
		// + 1 entries, or the index overflows.
		if ((bool) (UnityEngine.Object) makeWall) {
			local0 = (int)0;
			UnityEngine.GameObject[] temp20 = wallArray;
			local0 = (local4 = local0) + 1;
			temp20[((int)local4)] = makeWall;
			// The template is scaled before cloning, so every clone inherits the 1.7 scale.
			makeWall.gameObject.transform.localScale = new UnityEngine.Vector3(1.7f, 1.7f, 1.7f);
			int temp21 = (int)0;
			UnityEngine.Transform[] temp22 = wallPoint;
			for (int i = temp21, temp23 = (int)temp22.Length; i < temp23; i++ ) {
				local1 = temp22[((int)i)];
				local2 = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(makeWall.gameObject, local1.position, local1.rotation);
				UnityEngine.GameObject[] temp24 = wallArray;
				local0 = (local3 = local0) + 1;
				temp24[((int)local3)] = local2;
			}
		}
		if ((bool) (UnityEngine.Object) makeRoof) {
			// The counter restarts at 0 for the roof array. roofArray needs at least
			// roofPoint.Length + 1 entries.
			local0 = (int)0;
			UnityEngine.GameObject[] temp25 = roofArray;
			local0 = (local7 = local0) + 1;
			temp25[((int)local7)] = makeRoof;
			makeRoof.gameObject.transform.localScale = new UnityEngine.Vector3(1.7f, 1.7f, 1.7f);
			int temp26 = (int)0;
			UnityEngine.Transform[] temp27 = roofPoint;
			for (int i = temp26, temp28 = (int)temp27.Length; i < temp28; i++ ) {
				local5 = temp27[((int)i)];
				local6 = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(makeRoof.gameObject, local5.position, local5.rotation);
				UnityEngine.GameObject[] temp29 = roofArray;
				local0 = (local3 = local0) + 1;
				temp29[((int)local3)] = local6;
			}
		}
	}
	
	/// <summary>
	/// Only deactivates the pieces. Every array entry must be non-null, or SetActive throws.
	/// </summary>
	public virtual void StartFlyAction ()
	{
		int local0;
		int local1;
		UnityEngine.GameObject local4;
		UnityEngine.GameObject local5;
		local0 = (int)0;
		UnityEngine.GameObject[] temp2 = wallArray;
		for (int i = local0, temp3 = (int)temp2.Length; i < temp3; i++ ) {
			local5 = temp2[((int)i)];
			local5.SetActive(false);
		}
		local1 = (int)0;
		UnityEngine.GameObject[] temp4 = roofArray;
		for (int i = local1, temp5 = (int)temp4.Length; i < temp5; i++ ) {
			local4 = temp4[((int)i)];
			local4.SetActive(false);
		}
	}
	
	/// <summary>
	/// Destroys just the two templates. Clones stay in the scene.
	/// </summary>
	public virtual void DestroyObject ()
	{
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
