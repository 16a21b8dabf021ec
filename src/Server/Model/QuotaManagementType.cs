/*
 * How quotas are kept: by points, by page units, or none.
 */
namespace Mivolix.PrintAdmin.Server.Model
{
	public enum QuotaManagementType
	{
		Point,
		PageUnit,
		None,
	}
}
