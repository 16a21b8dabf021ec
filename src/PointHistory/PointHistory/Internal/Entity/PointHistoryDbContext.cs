/*
 * Entity Framework context for the PointHistory table. The manager opens a new one for each call
 * through CreateDbContext, which uses the parameterless constructor; the other constructor takes a
 * connection supplied by the caller.
 */
using System.Data.Common;
using Mivolix.PrintAdmin.Common.Entity;

namespace Mivolix.PrintAdmin.Point.History.Internal.Entity
{
	class PointHistoryDbContext : PrintAdminDbContext
	{
		public PointHistoryDbContext(DbConnection connection)
			: base(connection, true)
		{
		}

		private PointHistoryDbContext()
			: base()
		{
		}

		#region DbSet

		public System.Data.Entity.DbSet<PointHistoryEntity> PointHistories { get; set; }

		#endregion

		public static PointHistoryDbContext CreateDbContext()
		{
			return new PointHistoryDbContext();
		}
	}
}
