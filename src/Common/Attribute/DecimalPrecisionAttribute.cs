/*
 * Property attribute that carries a decimal precision and scale, which PrintAdminDbContext applies
 * to the mapped column.
 */
namespace Mivolix.PrintAdmin.Common.Attribute
{
	[System.AttributeUsage(System.AttributeTargets.Property)]
	public class DecimalPrecisionAttribute : System.Attribute
	{
		public DecimalPrecisionAttribute(byte precision, byte scale)
		{
			Precision = precision;
			Scale = scale;
		}

		public byte Precision { get; }
		public byte Scale { get; }
	}
}
