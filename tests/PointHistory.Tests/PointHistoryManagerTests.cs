/*
 * Tests PointHistoryManager against a SQLite file rebuilt from PointHistory.sql. xUnit makes a new
 * instance for each test, so the constructor gives every test an empty table and the Point quota
 * type. The tests cover how each history kind is stored, the lookups by user, by month and by
 * print id, which arguments are refused, and how database errors reach the caller.
 */
using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Mivolix.PrintAdmin.Common.Exception;
using Mivolix.PrintAdmin.PageLimit.Model;
using Mivolix.PrintAdmin.Point.History.Model;
using Mivolix.PrintAdmin.Server.Model;
using Xunit;

namespace Mivolix.PrintAdmin.Point.History.Tests
{
	public class PointHistoryManagerTests
	{
		private readonly PointHistoryManager manager = new PointHistoryManager();

		public PointHistoryManagerTests()
		{
			// File.Delete does nothing when the file is absent, so the first run also starts from
			// a clean database.
			File.Delete("printadmin.db");
			Execute(File.ReadAllText("PointHistory.sql"));
			SetQuotaManagementType(QuotaManagementType.Point);
		}

		private static void Execute(string sql)
		{
			using (var connection = new SQLiteConnection("Data Source=printadmin.db"))
			{
				connection.Open();
				// The whole script text is passed as one command.
				new SQLiteCommand(sql, connection).ExecuteNonQuery();
			}
		}

		private static void SetQuotaManagementType(QuotaManagementType type)
		{
			// This rewrites the test host's own config file, and the QuotaManagementType key must
			// already exist there. Refreshing the section makes ConfigurationManager.AppSettings,
			// which Server reads, return the new value at once.
			var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			configuration.AppSettings.Settings["QuotaManagementType"].Value = type.ToString();
			configuration.Save();
			ConfigurationManager.RefreshSection("appSettings");
		}

		/// <summary>
		/// Each call adds four rows in a fixed order: Add, AutoCharge, JobCopy with print id 7,
		/// then PageAdd. The count and order checks below rely on this.
		/// </summary>
		private void CreateOneOfEachKind(string userId)
		{
			manager.Create(new PointHistoryOfPoint { TargetUserId = userId, OperationUserId = "admin", Operation = PointOperationType.Add });
			manager.Create(new PointHistoryOfAutoCharge { TargetUserId = userId });
			manager.Create(new PointHistoryOfJob { TargetUserId = userId, Operation = JobOperationType.JobCopy, PrintHistoryId = 7 });
			manager.Create(new PointHistoryOfPageOperation { TargetUserId = userId, OperationUserId = "admin", Operation = PageOperationType.PageAdd });
		}

		[Fact]
		public void CreatePoint_KeepsOperationOperatorAndFourDecimals()
		{
			// The value 12.3456 checks that four decimal places survive storage.
			manager.Create(new PointHistoryOfPoint { TargetUserId = "user1", OperationUserId = "admin", Operation = PointOperationType.Substract, DealPoint = 12.3456m });

			var history = Assert.Single(manager.Get("user1"));
			// The stored operation comes back as the shared OperationType, not as
			// PointOperationType.
			Assert.Equal(OperationType.Substract, history.Operation);
			Assert.Equal("admin", history.OperationUserId);
			Assert.Equal(12.3456m, history.DealPoint);
		}

		[Fact]
		public void CreateAutoCharge_IsStoredAsAutoChargeBySystem()
		{
			manager.Create(new PointHistoryOfAutoCharge { TargetUserId = "user1" });

			var history = Assert.Single(manager.Get("user1"));
			Assert.Equal(OperationType.AutoCharge, history.Operation);
			// No operator is given, yet the auto charge is attributed to the system user.
			Assert.Equal(Constants.OperationUserIdOfSystem, history.OperationUserId);
		}

		[Fact]
		public void CreateJob_IsStoredByNameAsTheUsersOwnWithItsPrintHistoryId()
		{
			manager.Create(new PointHistoryOfJob { TargetUserId = "user1", Operation = JobOperationType.JobPrint, PrintHistoryId = 42 });

			var history = Assert.Single(manager.Get("user1"));
			Assert.Equal(OperationType.JobPrint, history.Operation);
			// A job's operator is its own target user.
			Assert.Equal("user1", history.OperationUserId);
			Assert.Equal(42, history.PrintHistoryId);
		}

		[Fact]
		public void CreatePageOperation_AutomaticOneIsBySystemWithItsPages()
		{
			manager.Create(new PointHistoryOfPageOperation { TargetUserId = "user1", Operation = PageOperationType.PageCarriedAutoCharge, FunctionTypeOfPageQuotaOpe = LimitTypeOfFunction.Copy, DealColorPageCount = 10, DealBWPageCount = 20 });

			var history = Assert.Single(manager.Get("user1"));
			Assert.Equal(OperationType.PageCarriedAutoCharge, history.Operation);
			// An automatic page charge is also attributed to the system user.
			Assert.Equal(Constants.OperationUserIdOfSystem, history.OperationUserId);
			Assert.Equal(LimitTypeOfFunction.Copy, history.FunctionTypeOfPageQuotaOpe);
			Assert.Equal(10, history.DealColorPageCount);
			Assert.Equal(20, history.DealBWPageCount);
		}

		[Fact]
		public void GetByUser_ReturnsOnlyThatUsersHistories()
		{
			CreateOneOfEachKind("user1");
			CreateOneOfEachKind("user2");

			var histories = manager.Get("user1");

			// The database holds eight rows, and only user1's four come back.
			Assert.Equal(4, histories.Count);
			Assert.All(histories, history => Assert.Equal("user1", history.TargetUserId));
		}

		[Theory]
		[InlineData(QuotaManagementType.Point, new[] { OperationType.Add, OperationType.AutoCharge, OperationType.JobCopy })]
		[InlineData(QuotaManagementType.PageUnit, new[] { OperationType.JobCopy, OperationType.PageAdd })]
		[InlineData(QuotaManagementType.None, new[] { OperationType.JobCopy })]
		public void GetUsageHistory_ReturnsThatMonthFilteredByQuotaManagementType(QuotaManagementType type, OperationType[] expected)
		{
			CreateOneOfEachKind("user1");
			CreateOneOfEachKind("user2");
			CreateOneOfEachKind("user1");
			// With Ids counted from 1 in insert order, user1's second batch (Ids 9 to 12) moves to
			// January 2000, so this month keeps only the first batch.
			Execute("UPDATE PointHistory SET CreationDateTime = '2000-01-15 10:00:00' WHERE Id > 8");
			SetQuotaManagementType(type);

			var histories = manager.GetUsageHistory("user1", DateTime.Now.Year, DateTime.Now.Month);

			Assert.Equal(expected, histories.Select(history => history.Operation));
			// January 2000 holds the moved batch, and whatever the quota type, exactly one JobCopy
			// passes the filter there.
			Assert.Single(manager.GetUsageHistory("user1", 2000, 1), history => history.Operation == OperationType.JobCopy);
		}

		[Fact]
		public void GetByHistoryId_ReturnsThatPrintJobsHistoryOrNull()
		{
			CreateOneOfEachKind("user1");
			manager.Create(new PointHistoryOfJob { TargetUserId = "user2", Operation = JobOperationType.JobScan, PrintHistoryId = 8 });

			// The user2 job is only the fifth row, so a match on 8 shows the lookup uses
			// PrintHistoryId, not the row Id; an unused id returns null.
			var history = manager.Get(8);

			Assert.Equal("user2", history.TargetUserId);
			Assert.Equal(OperationType.JobScan, history.Operation);
			Assert.Null(manager.Get(9));
		}

		[Fact]
		public void BadArguments_AreRefused()
		{
			// The cases refused are a point history carrying only a target user, a PageSet
			// operation, an empty user id, year 0, and month 13.
			Assert.Throws<PrintAdminArgumentException>(() => manager.Create(new PointHistoryOfPoint { TargetUserId = "user1" }));
			Assert.Throws<PrintAdminArgumentException>(() => manager.Create(new PointHistoryOfPageOperation { TargetUserId = "user1", Operation = PageOperationType.PageSet }));
			Assert.Throws<PrintAdminArgumentException>(() => manager.Get(""));
			Assert.Throws<PrintAdminArgumentException>(() => manager.GetUsageHistory("user1", 0, 1));
			Assert.Throws<PrintAdminArgumentException>(() => manager.GetUsageHistory("user1", 2026, 13));
		}

		[Fact]
		public void DatabaseFailures_ReachTheCallerAsPrintAdminException()
		{
			// With the table gone every query fails. Assert.Throws needs the exact type, so the
			// SQLite error must arrive as a plain PrintAdminException.
			Execute("DROP TABLE PointHistory");

			Assert.Throws<PrintAdminException>(() => manager.Create(new PointHistoryOfAutoCharge { TargetUserId = "user1" }));
			Assert.Throws<PrintAdminException>(() => manager.Get("user1"));
		}
	}
}
