/*
 * When this object is disabled, it sends "IsComplete" to its parent; a parent with no such method
 * is ignored.
 */
using UnityEngine;

[System.Serializable]
public class Dot_lv1_Review_4th_C2 : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnDisable()
	{
		transform.parent.SendMessage( "IsComplete", SendMessageOptions.DontRequireReceiver );
	}

	public virtual void Main()
	{
	}

}
