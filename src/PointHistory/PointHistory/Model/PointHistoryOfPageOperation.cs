/*
 * Page input; auto-charge kinds get the system operator.
 */
namespace Mivolix.PrintAdmin.Point.History.Model
{
	public class PointHistoryOfPageOperation : PointHistoryBase
	{
		public PageOperationType Operation { get; set; }
		public string OperationUserId { get; set; }
	}
}
