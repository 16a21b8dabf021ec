/*
 * Base exception of PrintAdmin, with an optional message and inner exception.
 */
namespace Mivolix.PrintAdmin.Common.Exception
{
	public class PrintAdminException : System.Exception
	{
		public PrintAdminException(string message = null, System.Exception ex = null)
			: base(message, ex)
		{
		}
	}
}
