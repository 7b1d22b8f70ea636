// Stand-in for the two small runtime helpers that the compiled scripts name: string joining and char unboxing, and an empty UnityScript.Lang.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object a, object b) => string.Concat(a, b);
		public static char UnboxChar(object c) => (char)c;
	}
}

namespace UnityScript.Lang
{
	public static class Builtins { }
}

namespace UnityEngine.UI
{
	public class Text : Component { }
}
