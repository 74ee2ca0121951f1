// Stand-in for Unity's UnityScript runtime: the dynamic Array and UnityBuiltins.parseInt that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(int capacity) { for (int i = 0; i < capacity; i++) items.Add(null); }
		public Array(IEnumerable values) { foreach (object v in values) items.Add(v); }
		public static implicit operator Array(System.Array values) { return new Array(values); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int length { get { return items.Count; } }
		public int Length { get { return items.Count; } }
		public void Add(object value) { items.Add(value); }
		public void Push(object value) { items.Add(value); }
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(Convert.ChangeType(items[i], type), i);
			return result;
		}
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class UnityBuiltins
	{
		// A line that is no number throws, as UnityScript's parseInt does.
		public static int parseInt(string value) { return int.Parse(value.Trim()); }
		public static int parseInt(float value) { return (int)value; }
	}
}
