/*
 * Declares Category (two members) and Priority, ordered Lowest = 0 through Highest = 4.
 */
namespace Dual.Framework.Common.Enumerators
{
	public enum Category
	{
		General,
		Trace
	}

	public enum Priority
	{
		Lowest,
		Low,
		Normal,
		High,
		Highest
	}
}
