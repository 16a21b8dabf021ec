/*
 * Registers the System.Data.SQLite provider factory and its EF6 provider services under one
 * invariant name, so contexts using this configuration run on SQLite.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Mivolix.PrintAdmin.Common.Entity
{
	public class PrintAdminDbConfiguration : DbConfiguration
	{
		public PrintAdminDbConfiguration()
		{
			SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
			SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
		}
	}
}
