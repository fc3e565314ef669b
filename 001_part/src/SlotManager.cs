/*
 * Keeps one random piece at each slot point. PaperArrayClass is a serializable list of candidate
 * prefabs, so slotObject[i] supplies the choices for slotPoint[i]. CreateSlotObject fills empty
 * slots, or one given slot, with a randomly chosen, randomly tilted clone and sends it its base
 * position, base scale, slot number and Create. DestroySlotObject shrinks a slot's piece to zero,
 * after which DestroyPrecess removes it and ReSetSlotObject puts the given replacement in the
 * slot. DestroyAll removes every current piece.
 */
using System;

[System.Serializable]
public class PaperArrayClass
{
    public UnityEngine.GameObject[] data;   
    public PaperArrayClass ()
	{
	}
}

public class SlotManager_242C1 : UnityEngine.MonoBehaviour
{
	
	
    public PaperArrayClass [] slotObject;
	public UnityEngine.Transform[] slotPoint;
    /// <summary>
    /// Holds the current piece per slot; both this array and slotObject must be at least as long as
    /// slotPoint.
    /// </summary>
    public UnityEngine.GameObject[] nowCreateSlotObject;	
    public float destroySpeed;
	/// <summary>
	/// These two fields carry one pending removal from DestroySlotObject to its tween callback, and
	/// a second call before the shrink ends overwrites them.
	/// </summary>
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
			// Unity's equality also treats a destroyed piece as null, so slots left empty by a
			// removal without a replacement are refilled here.
			if (nowCreateSlotObject[i] == null)
			{
                // data must not be empty. The int tilt range gives -30 to 29, and since the clone
                // spawns unrotated its z angle ends up equal to that tilt.
                k = UnityEngine.Random.Range(0, slotObject[i].data.Length);
                x = UnityEngine.Random.Range(-30, 30);
                nowCreateSlotObject[i] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(slotObject[i].data[k].gameObject, slotPoint[i].position, UnityEngine.Quaternion.identity);
                float tiltedZ = nowCreateSlotObject[i].transform.rotation.eulerAngles.z + x;
                UnityEngine.Quaternion rotation = nowCreateSlotObject[i].transform.rotation;
                UnityEngine.Vector3 angles = rotation.eulerAngles;
                angles.z = tiltedZ;
                rotation.eulerAngles = angles;
                nowCreateSlotObject[i].transform.rotation = rotation;
                // SendMessage requires a receiver, so the prefab must have SetBasePosition,
                // SetBaseScale, SetmySlotNumber and Create, or Unity logs an error.
                nowCreateSlotObject[i].SendMessage("SetBasePosition", slotPoint[i].position);
                nowCreateSlotObject[i].SendMessage("SetBaseScale", nowCreateSlotObject[i].transform.localScale);
                nowCreateSlotObject[i].SendMessage("SetmySlotNumber", i);
                nowCreateSlotObject[i].SendMessage("Create");
			}
			i = (int)((float) i + (float) 1);
		}
	}
    
    /// <summary>
    /// Refills slot i unconditionally and replaces the reference even if a piece is still there.
    /// </summary>
    public virtual void CreateSlotObject (int i)
	{
        int k = UnityEngine.Random.Range(0, slotObject[i].data.Length);
        float x = UnityEngine.Random.Range(-30, 30);
        nowCreateSlotObject[i] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(slotObject[i].data[k].gameObject, slotPoint[i].position, UnityEngine.Quaternion.identity);
        float tiltedZ = nowCreateSlotObject[i].transform.rotation.eulerAngles.z + x;
        UnityEngine.Quaternion rotation = nowCreateSlotObject[i].transform.rotation;
        UnityEngine.Vector3 angles = rotation.eulerAngles;
        angles.z = tiltedZ;
        rotation.eulerAngles = angles;
        nowCreateSlotObject[i].transform.rotation = rotation;
        nowCreateSlotObject[i].SendMessage("SetBasePosition", slotPoint[i].position);
        nowCreateSlotObject[i].SendMessage("SetBaseScale", nowCreateSlotObject[i].transform.localScale);
        nowCreateSlotObject[i].SendMessage("SetmySlotNumber", i);
        nowCreateSlotObject[i].SendMessage("Create");        
	}
	
	public virtual void DestroySlotObject (int i, UnityEngine.GameObject go)
	{
		destoryObjectNumber = i;
        reSet_SlotObject = go;
        // The shrink's oncomplete calls DestroyPrecess on this manager after destroySpeed seconds.
        iTween.ScaleTo(nowCreateSlotObject[destoryObjectNumber].gameObject, iTween.Hash(new object[]{"x", 0f, "y", 0f, "z", 0f, "time", destroySpeed, "delay", 0, "easetype", "linear", "oncomplete", "DestroyPrecess", "oncompletetarget", gameObject}));
	}
    
    public virtual void DestroyPrecess ()
	{
		UnityEngine.Object.Destroy(nowCreateSlotObject[destoryObjectNumber].gameObject);
		ReSetSlotObject();
	}
    
    public virtual void ReSetSlotObject ()
	{
        if (reSet_SlotObject != null) {
			// Without a replacement the slot keeps the destroyed piece, which then compares as
			// null in CreateSlotObject.
			nowCreateSlotObject[destoryObjectNumber] = reSet_SlotObject;
		}
		destoryObjectNumber = 0;
		reSet_SlotObject = null;
	}
	
	public virtual void DestroyAll ()
	{
		UnityEngine.GameObject piece;
		UnityEngine.GameObject[] slots = nowCreateSlotObject;
		for (int i = 0, length = slots.Length; i < length; i++ ) {
			piece = slots[i];
			// Destroys the pieces but leaves the references in place, and those then compare as
			// null.
			if (piece != null) {
				UnityEngine.Object.Destroy(piece.gameObject);
			}
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
