// Stand-in for the UnityScript runtime's Array (UnityScript.Lang) that S8Data.cs was written against, with only the
// members that it calls.
namespace UnityScript.Lang {
	public class Array {
		object[] items;

		public Array(params object[] items) { this.items = items; }

		public object this[int index] { get { return items[index]; } }

		public int length { get { return items.Length; } }
	}
}
