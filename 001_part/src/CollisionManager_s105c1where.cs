/*
 * When a collider tagged IncludeActor enters this trigger, that object is told to run ActionStart;
 * objects without that method are passed over silently.
 */
using System;
using UnityEngine;

[Serializable]
public class CollisionManager_s105c1where : MonoBehaviour
{
		public virtual void Start ()
		{
		}

		public virtual void Update ()
		{
		}

		public virtual void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "IncludeActor")
						other.gameObject.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		}

		public virtual void Main ()
		{
		}
}
