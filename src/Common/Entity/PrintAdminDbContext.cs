/*
 * Abstract EF6 context tied to PrintAdminDbConfiguration. It opens either a given connection or
 * the "PrintAdmin" connection string, and it maps decimal precision from
 * DecimalPrecisionAttribute.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Reflection;
using Mivolix.PrintAdmin.Common.Attribute;

namespace Mivolix.PrintAdmin.Common.Entity
{
	[DbConfigurationType(typeof(PrintAdminDbConfiguration))]
	public abstract class PrintAdminDbContext : DbContext
	{
		/// <summary>
		/// contextOwnsConnection decides whether disposing the context also disposes the connection
		/// passed in.
		/// </summary>
		protected PrintAdminDbContext(DbConnection connection, bool contextOwnsConnection)
			: base(connection, contextOwnsConnection)
		{
		}

		protected PrintAdminDbContext()
			: base("name=PrintAdmin")
		{
		}

		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			// Only decimal properties that carry the attribute are configured here; all other
			// decimals keep EF's default precision.
			modelBuilder.Properties<decimal>()
				.Having(property => property.GetCustomAttribute<DecimalPrecisionAttribute>())
				.Configure((property, attribute) => property.HasPrecision(attribute.Precision, attribute.Scale));
		}
	}
}
