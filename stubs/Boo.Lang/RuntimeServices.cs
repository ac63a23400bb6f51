// Stand-in for the UnityScript (Boo) runtime: Boo.Lang.Runtime.RuntimeServices, only what the game's decompiled files call.
using System;
using System.Reflection;

namespace Boo.Lang
{
	// Some decompiled files import Boo.Lang; the namespace must exist.
	public static class Builtins { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}

		public static Array AddArrays(Type resultingElementType, Array lhs, Array rhs)
		{
			Array result = Array.CreateInstance(resultingElementType, lhs.Length + rhs.Length);
			Array.Copy(lhs, 0, result, 0, lhs.Length);
			Array.Copy(rhs, 0, result, lhs.Length, rhs.Length);
			return result;
		}

		// Numbers compare by value whatever their type; otherwise the type's == operator, then Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs) return true;
			if (lhs == null) return rhs.Equals(lhs);
			if (rhs == null) return lhs.Equals(rhs);
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			MethodInfo op = FindOperator(lhs.GetType(), "op_Equality", lhs.GetType(), rhs.GetType())
				?? FindOperator(rhs.GetType(), "op_Equality", lhs.GetType(), rhs.GetType());
			if (op != null) return (bool)op.Invoke(null, new object[] { lhs, rhs });
			return lhs.Equals(rhs);
		}

		// Numbers convert between numeric types; otherwise an implicit or explicit conversion
		// operator is used; a value with none comes back as it is (the caller's cast then fails).
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (IsNumber(value) && (toType.IsPrimitive || toType == typeof(decimal)))
				return Convert.ChangeType(value, toType);
			foreach (string name in new[] { "op_Implicit", "op_Explicit" })
			{
				MethodInfo op = FindConversion(value.GetType(), name, value.GetType(), toType)
					?? FindConversion(toType, name, value.GetType(), toType);
				if (op != null) return op.Invoke(null, new object[] { value });
			}
			return value;
		}

		static bool IsNumber(object o)
		{
			TypeCode code = Type.GetTypeCode(o.GetType());
			return code >= TypeCode.Char && code <= TypeCode.Decimal;
		}

		static MethodInfo FindOperator(Type owner, string name, Type a, Type b)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.Name == name && p.Length == 2 && p[0].ParameterType.IsAssignableFrom(a) && p[1].ParameterType.IsAssignableFrom(b))
					return m;
			}
			return null;
		}

		static MethodInfo FindConversion(Type owner, string name, Type from, Type to)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (m.Name == name && to.IsAssignableFrom(m.ReturnType) && m.GetParameters()[0].ParameterType.IsAssignableFrom(from))
					return m;
			}
			return null;
		}
	}
}
