// Stand-in for UnityScript.Lang.Array: the growable list of objects that UnityScript code uses.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array() { }
		public Array(params object[] items) { InnerList.AddRange(items); }

		/// <summary>
		/// Read-only here; UnityScript's Array also lets length be set.
		/// </summary>
		public int length { get { return InnerList.Count; } }

		public object this[int index] { get { return InnerList[index]; } set { InnerList[index] = value; } }

		public void Add(object value) { InnerList.Add(value); }
		public int Push(object value) { InnerList.Add(value); return InnerList.Count; }

		public object Shift()
		{
			if (InnerList.Count == 0) return null;
			object first = InnerList[0];
			InnerList.RemoveAt(0);
			return first;
		}
	}
}
