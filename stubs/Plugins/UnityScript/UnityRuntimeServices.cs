// Stand-in for UnityScript.Lang.UnityRuntimeServices: enumeration with write-back that decompiled for-in loops use.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		class ListUpdateableEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;
			public ListUpdateableEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
			public void Update(object newValue) { list[index] = newValue; }
		}

		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is IList list && !list.IsReadOnly) return new ListUpdateableEnumerator(list);
			return ((IEnumerable)obj).GetEnumerator();
		}

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is ListUpdateableEnumerator u) u.Update(newValue);
		}
	}
}
