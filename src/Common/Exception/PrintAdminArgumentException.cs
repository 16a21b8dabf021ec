/*
 * Argument-error subtype of PrintAdminException; its message is optional.
 */
namespace Mivolix.PrintAdmin.Common.Exception
{
	public class PrintAdminArgumentException : PrintAdminException
	{
		public PrintAdminArgumentException(string message = null)
			: base(message)
		{
		}
	}
}
