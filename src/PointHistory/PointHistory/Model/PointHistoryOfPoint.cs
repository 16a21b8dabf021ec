/*
 * Point input; the caller must supply a non-empty operator.
 */
namespace Mivolix.PrintAdmin.Point.History.Model
{
	public class PointHistoryOfPoint : PointHistoryBase
	{
		public PointOperationType Operation { get; set; }
		public string OperationUserId { get; set; }
	}
}
