/*
 * Read model returned by the manager's queries. It adds the record's time, kind, operator and
 * print-log link to the shared fields.
 */
using System;
using Mivolix.PrintAdmin.PageLimit.Model;

namespace Mivolix.PrintAdmin.Point.History.Model
{
	public class PointHistory : PointHistoryBase
	{
		public DateTime CreationDateTime { get; set; }
		public OperationType Operation { get; set; }
		public string OperationUserId { get; set; }
		public int? PrintHistoryId { get; set; }
	}
}
