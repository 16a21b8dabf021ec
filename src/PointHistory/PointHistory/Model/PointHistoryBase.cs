/*
 * The read model and the four write models all inherit these fields, and AutoMapper copies them by
 * name to and from PointHistoryEntity.
 */
using System.ComponentModel.DataAnnotations;
using Mivolix.PrintAdmin.PageLimit.Model;

namespace Mivolix.PrintAdmin.Point.History.Model
{
	//describe common properties of history models
	public abstract class PointHistoryBase
	{
		public string TargetUserId { get; set; }
		public decimal DealPoint { get; set; }
		public decimal RestOfPoint { get; set; }
		public LimitTypeOfFunction? FunctionTypeOfPageQuotaOpe { get; set; }
		public int? DealColorPageCount { get; set; }
		public int? DealBWPageCount { get; set; }
	}
}
