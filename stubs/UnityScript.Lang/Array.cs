// Stand-in for the UnityScript runtime's dynamic Array: a growable list of objects.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Add(object value) { items.Add(value); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return new List<object>(items).GetEnumerator(); }
	}
}
