namespace Mivolix.PrintAdmin.Point.History.Model
{
	/// <summary>
	/// Auto-charge input; the manager supplies the operation and the operator itself.
	/// </summary>
	public class PointHistoryOfAutoCharge : PointHistoryBase
	{
	}
}
