/*
 * Deactivates any object whose collider enters this object's trigger.
 */
using UnityEngine;

[System.Serializable]
public class DragObject_lv1_Review_4th_C2 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		other.gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}

}
