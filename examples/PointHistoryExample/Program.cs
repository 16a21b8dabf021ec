/*
 * Builds a PointHistoryManager, records one history of each kind for "user1", and prints what the
 * three lookups return: all of the user's histories, this month's usage, and the history for print
 * id 1001.
 */
using System;
using System.Collections.Generic;
using Mivolix.PrintAdmin.PageLimit.Model;
using Mivolix.PrintAdmin.Point.History;
using Mivolix.PrintAdmin.Point.History.Model;

namespace PointHistoryExample
{
	class Program
	{
		static void Main()
		{
			var manager = new PointHistoryManager();
			manager.Create(new PointHistoryOfPoint { TargetUserId = "user1", OperationUserId = "admin", Operation = PointOperationType.Add, DealPoint = 100m, RestOfPoint = 100m });
			manager.Create(new PointHistoryOfAutoCharge { TargetUserId = "user1", DealPoint = 50m, RestOfPoint = 150m });
			// The job's DealPoint has four decimal places, and RestOfPoint continues the balance:
			// 150 - 12.3456 = 137.6544.
			manager.Create(new PointHistoryOfJob { TargetUserId = "user1", Operation = JobOperationType.JobPrint, PrintHistoryId = 1001, DealPoint = -12.3456m, RestOfPoint = 137.6544m });
			manager.Create(new PointHistoryOfPageOperation { TargetUserId = "user1", Operation = PageOperationType.PageAutoCharge, FunctionTypeOfPageQuotaOpe = LimitTypeOfFunction.Copy, DealColorPageCount = 10, DealBWPageCount = 20 });

			Print("Get(\"user1\")", manager.Get("user1"));
			Print("GetUsageHistory(\"user1\", this month)", manager.GetUsageHistory("user1", DateTime.Now.Year, DateTime.Now.Month));
			// Get(int) returns a single history, so it is wrapped in an array for Print to loop
			// over.
			Print("Get(1001)", new[] { manager.Get(1001) });
		}

		static void Print(string title, IEnumerable<PointHistory> histories)
		{
			Console.WriteLine(title);
			foreach (var history in histories)
			{
				// The "s" format writes the creation time as a sortable date-time, such as
				// 2024-05-01T09:30:00.
				Console.WriteLine($"\t{history.CreationDateTime:s} {history.Operation} of {history.TargetUserId} by {history.OperationUserId}: {history.DealPoint} points (rest {history.RestOfPoint}), {history.FunctionTypeOfPageQuotaOpe} pages {history.DealColorPageCount}/{history.DealBWPageCount}, print {history.PrintHistoryId}");
			}
		}
	}
}
