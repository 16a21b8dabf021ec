/*
 * OperationType is the stored kind, spanning point, job and page operations, while each narrower
 * enum is the input to one manager overload.
 */
namespace Mivolix.PrintAdmin.Point.History.Model
{
	public enum OperationType
	{
		Create,
		Add,
		Substract,
		Set,
		AutoCharge,

		JobPrint,
		JobCopy,
		JobMemoryPrint,
		JobScan,
		JobSendFax,
		JobReciveFax,

		/// <summary>
		/// PageCreate is 0 in PageOperationType but 20 here, so converting it by number would give
		/// Create.
		/// </summary>
		PageCreate = 20,
		PageAdd,
		PageSubtract,
		PageSet,
		PageAutoCharge,
		PageCarriedAutoCharge,

	}

	public enum PointOperationType
	{
		Create,
		Add,
		Substract,
		Set,
	}

	public enum JobOperationType
	{
		JobPrint,
		JobCopy,
		JobMemoryPrint,
		JobScan,
		JobSendFax,
		JobReciveFax,
	}

	public enum PageOperationType
	{
		PageCreate,
		PageAdd,
		PageSubtract,
		PageSet,
		PageAutoCharge,
		PageCarriedAutoCharge,
	}
}
