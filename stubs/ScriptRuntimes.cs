// Stand-ins for the Boo.Lang and UnityScript.Lang runtimes that the converted scripts call, not
// those libraries themselves: only the two members in use.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string lhs, string rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length (Array array) { return array.Length; }
	}
}
