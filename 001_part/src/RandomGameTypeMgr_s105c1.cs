/*
 * On start, one entry of gameType is switched on, chosen at random from all of them, since the
 * integer Random.Range never returns the array length.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomGameTypeMgr_s105c1 : MonoBehaviour
{
		private int rand;
		public GameObject[] gameType;

		public virtual void Start ()
		{
				rand = UnityEngine.Random.Range (0, gameType.Length);
				gameType [rand].SetActive (true);
		}

		public virtual void Main ()
		{
		}
}
