/*
 * Job input; the manager stores the target user as operator.
 */
namespace Mivolix.PrintAdmin.Point.History.Model
{
	public class PointHistoryOfJob : PointHistoryBase
	{
		public JobOperationType Operation { get; set; }

		public int PrintHistoryId { get; set; }
	}
}
