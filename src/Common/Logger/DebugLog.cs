/*
 * Writes the calling method's type, name and the given values to Trace.
 */
using System.Diagnostics;

namespace Mivolix.PrintAdmin.Common.Logger
{
	public static class DebugLog
	{
		public static void Write(params object[] values)
		{
			// Frame 1 skips Write itself and gives its caller.
			var method = new StackFrame(1).GetMethod();
			Trace.WriteLine($"{method.DeclaringType.Name}.{method.Name}({string.Join(", ", values)})");
		}
	}
}
