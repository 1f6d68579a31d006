// Stand-in for the UnityScript (Boo) runtime's RuntimeServices: the string joins and truth test
// that the decompiled scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }

		/// <summary>null, false, numeric zero and a destroyed Unity object are false.</summary>
		public static bool ToBool(object o)
		{
			if (o == null)
				return false;
			if (o is bool)
				return (bool)o;
			if (o is UnityEngine.Object)
				return (UnityEngine.Object)o;
			if (o is IConvertible && !(o is string))
				return Convert.ToDouble(o) != 0;
			return true;
		}
	}
}
