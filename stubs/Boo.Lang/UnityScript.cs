// Stand-in for the UnityScript runtime: UnityScript.Lang's UnityRuntimeServices and Extensions, only what the game's decompiled files call.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(this Array a)
		{
			return a.Length;
		}
	}

	public static class UnityRuntimeServices
	{
		// A for-in loop walks a copy of what it loops over (a Transform's children as they were when
		// the loop began), so the loop body may re-parent or destroy them; Update writes the loop
		// variable back into that copy, or into the array itself.
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new ArrayList().GetEnumerator();
			IList list = obj as IList;
			if (list == null)
			{
				list = new ArrayList();
				IEnumerator e = ((IEnumerable)obj).GetEnumerator();
				while (e.MoveNext()) list.Add(e.Current);
			}
			return new ListEnumerator(list);
		}

		public static void Update(IEnumerator enumerator, object newValue)
		{
			ListEnumerator e = enumerator as ListEnumerator;
			if (e != null) e.list[e.index] = newValue;
		}

		class ListEnumerator : IEnumerator
		{
			public readonly IList list;
			public int index = -1;

			public ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}
