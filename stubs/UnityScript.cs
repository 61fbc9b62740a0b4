// Stand-in for the UnityScript runtime library (UnityScript.Lang.Array and UnityBuiltins), which
// no package serves: only the members the game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value) { return (int)value; }
	}
}
