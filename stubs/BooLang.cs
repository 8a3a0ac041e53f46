// Stand-in for Boo.Lang, the Boo language runtime that converted scripts call, which is not served:
// Boo's "+" of a string and a value.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}
