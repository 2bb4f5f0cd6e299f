// Stand-in for the Boo runtime's equality helper (no registry serves Boo.Lang).
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Value equality of two boxed values.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			return object.Equals(lhs, rhs);
		}
	}
}
