// Stand-in for the UnityScript runtime (Boo.Lang, UnityScript.Lang): not the real runtime. The game's
// scripts import both namespaces and call four helpers of Boo.Lang.Runtime.RuntimeServices; they honour
// UnityEngine.Object's == and bool, so a destroyed object counts as null.
using System;

namespace Boo.Lang
{
	public static class Builtins { }
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (value is UnityEngine.Object) return (UnityEngine.Object)value;
			return true;
		}

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs is UnityEngine.Object || rhs is UnityEngine.Object)
			{
				if ((lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
					return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
				return false;
			}
			return Equals(lhs, rhs);
		}

		public static object Coerce(object value, Type toType) { return value; }
	}
}
