// Stand-in for Boo.Lang's runtime: the one member the game's scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The + of two values where one is a string: both are joined as text.
		public static string op_Addition(object lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}
	}
}
