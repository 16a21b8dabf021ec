/*
 * Holds the operator id that is stored on system-created entries.
 */
namespace Mivolix.PrintAdmin.Point.History.Model
{
	public static class Constants
	{
		public const string OperationUserIdOfSystem = "SYSTEM";
	}
}
