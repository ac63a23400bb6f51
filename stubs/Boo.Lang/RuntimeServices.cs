// Stand-in for the UnityScript (Boo) runtime: Boo.Lang.Runtime.RuntimeServices, only what the game's scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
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
	}
}
