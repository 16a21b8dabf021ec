/*
 * Table row for one point or page-quota history record. PointHistoryManager maps the model classes
 * into it on write and reads it back into Model.PointHistory.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Mivolix.PrintAdmin.Common.Attribute;
using Mivolix.PrintAdmin.PageLimit.Model;
using Mivolix.PrintAdmin.Point.History.Model;

namespace Mivolix.PrintAdmin.Point.History.Internal.Entity
{
	[Table("PointHistory")]
	class PointHistoryEntity
	{
		public int Id { get; set; }
		public DateTime CreationDateTime { get; set; }
		public OperationType Operation { get; set; }
		public string TargetUserId { get; set; }
		public string OperationUserId { get; set; }
		/// <summary>
		/// The project's DecimalPrecision attribute declares both point amounts with precision 20
		/// and scale 4.
		/// </summary>
		[DecimalPrecision(20, 4)]
		public decimal DealPoint { get; set; }
		[DecimalPrecision(20, 4)]
		public decimal RestOfPoint { get; set; }
		/// <summary>
		/// The nullable columns stay null for records whose input type lacks them; among the write
		/// models, only the job model carries PrintHistoryId.
		/// </summary>
		public int? PrintHistoryId { get; set; }
		public LimitTypeOfFunction? FunctionTypeOfPageQuotaOpe { get; set; }
		public int? DealColorPageCount { get; set; }
		public int? DealBWPageCount { get; set; }
	}
}
