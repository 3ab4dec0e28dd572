// Stand-in for the UnityScript runtime (Boo.Lang and UnityScript.Lang) that S8Data.cs was written against, with only
// the members that it calls.
using System;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string left, object right) { return left + right; }

		public static object Coerce(object value, Type toType) { return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType); }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}

namespace UnityScript.Lang {
	public class Array {
		object[] items;

		public Array(params object[] items) { this.items = items; }

		public object this[int index] { get { return items[index]; } }

		public int length { get { return items.Length; } }
	}
}
