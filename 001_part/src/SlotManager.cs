using System;

/// <summary>
/// Wrapper for nested arrays, because the inspector cannot serialize jagged arrays directly.
/// </summary>
[System.Serializable]
public class PaperArrayClass
{
    public UnityEngine.GameObject[] data;   
    public PaperArrayClass ()
	{
	}
}

/// <summary>
/// Keeps one random paper piece per slot and refills or replaces a slot after its piece is shrunk
/// away.
/// </summary>
public class SlotManager_242C1 : UnityEngine.MonoBehaviour
{
	
	
    public PaperArrayClass [] slotObject;
	public UnityEngine.Transform[] slotPoint;
    /// <summary>
    /// Parallel to slotPoint and slotObject. All three need the same length per index.
    /// </summary>
    public UnityEngine.GameObject[] nowCreateSlotObject;	
    public float destroySpeed;
	private int destoryObjectNumber;
    private UnityEngine.GameObject reSet_SlotObject;	
    
	public SlotManager_242C1 ()
	{
		destroySpeed = 0.3f;
	}
	
	public virtual void Start ()
	{
		CreateSlotObject();
	}
	
	public virtual void Update ()
	{
	}
    
    public virtual void CreateSlotObject ()
	{

		int i = 0;
        int k = 0;
        float x = 0;
		i = 0;
		while (i < slotPoint.Length) {
			// Only empty slots are filled, so calling this again tops up without duplicating.
			if ((UnityEngine.Object) nowCreateSlotObject[((int)i)] == (UnityEngine.Object) null)
			{
                // Integer Range excludes the maximum, giving a valid index into data. An empty
                // data array makes the index step throw.
                k = UnityEngine.Random.Range(0, slotObject[i].data.Length);
                // Tilt offset in whole degrees, -30..29.
                x = UnityEngine.Random.Range(-30, 30);
                nowCreateSlotObject[((int)i)] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(slotObject[((int)i)].data[((int)k)].gameObject, slotPoint[((int)i)].position, UnityEngine.Quaternion.identity);
                float temp4 = (float)nowCreateSlotObject[((int)i)].transform.rotation.eulerAngles.z +  (float) x;
                UnityEngine.Quaternion local0 = nowCreateSlotObject[((int)i)].transform.rotation;
                UnityEngine.Vector3 local1 = local0.eulerAngles;
                float local3;
                local1.z = local3 = temp4;
                UnityEngine.Vector3 local5;
                local0.eulerAngles = local5 = local1;
                UnityEngine.Quaternion local7;
                nowCreateSlotObject[((int)i)].transform.rotation = local7 = local0;
                // These messages must be handled by a script on the spawned prefab, since
                // SendMessage requires a receiver by default. The order matters: the base position
                // and scale are sent before Create.
                nowCreateSlotObject[((int)i)].SendMessage("SetBasePosition", slotPoint[((int)i)].position);
                nowCreateSlotObject[((int)i)].SendMessage("SetBaseScale", nowCreateSlotObject[((int)i)].transform.localScale);
                nowCreateSlotObject[((int)i)].SendMessage("SetmySlotNumber", i);
                nowCreateSlotObject[((int)i)].SendMessage("Create");
			}
			i = (int)((float) i + (float) 1);
		}
	}
    
    /// <summary>
    /// Refills one slot unconditionally, even when it is occupied. The earlier object is then no
    /// longer tracked.
    /// </summary>
    public virtual void CreateSlotObject (int i)
	{
        int k = UnityEngine.Random.Range(0, slotObject[i].data.Length);
        float x = UnityEngine.Random.Range(-30, 30);
        nowCreateSlotObject[((int)i)] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(slotObject[((int)i)].data[((int)k)].gameObject, slotPoint[((int)i)].position, UnityEngine.Quaternion.identity);
        float temp4 = (float)nowCreateSlotObject[((int)i)].transform.rotation.eulerAngles.z +  (float) x;
        UnityEngine.Quaternion local0 = nowCreateSlotObject[((int)i)].transform.rotation;
        UnityEngine.Vector3 local1 = local0.eulerAngles;
        float local3;
        local1.z = local3 = temp4;
        UnityEngine.Vector3 local5;
        local0.eulerAngles = local5 = local1;
        UnityEngine.Quaternion local7;
        nowCreateSlotObject[((int)i)].transform.rotation = local7 = local0;
        nowCreateSlotObject[((int)i)].SendMessage("SetBasePosition", slotPoint[((int)i)].position);
        nowCreateSlotObject[((int)i)].SendMessage("SetBaseScale", nowCreateSlotObject[((int)i)].transform.localScale);
        nowCreateSlotObject[((int)i)].SendMessage("SetmySlotNumber", i);
        nowCreateSlotObject[((int)i)].SendMessage("Create");        
	}
	
	/// <summary>
	/// Only one pending destroy is tracked. A second call before the tween ends overwrites the slot
	/// and the replacement.
	/// </summary>
	public virtual void DestroySlotObject (int i, UnityEngine.GameObject go)
	{
		destoryObjectNumber = (int)i;
        reSet_SlotObject = go;
        iTween.ScaleTo(nowCreateSlotObject[(int)destoryObjectNumber].gameObject, iTween.Hash(new object[]{"x", (float)0, "y", (float)0, "z", (float)0, "time", destroySpeed, "delay", (int)0, "easetype", "linear", "oncomplete", "DestroyPrecess", "oncompletetarget", gameObject}));
	}
    
    public virtual void DestroyPrecess ()
	{
		// Runs as the tween callback. It destroys whatever the slot holds at callback time.
		UnityEngine.Object.Destroy(nowCreateSlotObject[(int)destoryObjectNumber].gameObject);
		ReSetSlotObject();
	}
    
    public virtual void ReSetSlotObject ()
	{
        // With a null go, the slot keeps a reference to the destroyed object, which compares equal
        // to null afterward.
        if ((UnityEngine.Object) reSet_SlotObject != (UnityEngine.Object) null) {
			nowCreateSlotObject[(int)destoryObjectNumber] = reSet_SlotObject;
		}
		destoryObjectNumber = (int)0;
		reSet_SlotObject = null;
	}
	
	public virtual void DestroyAll ()
	{
		int local0;
		UnityEngine.GameObject local1;
		local0 = (int)0;
		UnityEngine.GameObject[] temp2 = nowCreateSlotObject;
		for (int i = local0, temp3 = (int)temp2.Length; i < temp3; i++ ) {
			local1 = temp2[((int)i)];
			if ((UnityEngine.Object) local1 != (UnityEngine.Object) null) {
				UnityEngine.Object.Destroy(local1.gameObject);
			}
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
