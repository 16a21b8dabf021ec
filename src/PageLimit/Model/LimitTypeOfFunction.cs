/*
 * Which function a page limit applies to: print or copy.
 */
namespace Mivolix.PrintAdmin.PageLimit.Model
{
	public enum LimitTypeOfFunction
	{
		Print,
		Copy,
	}
}
