/*
 * Three-member enum with implicit values 0, 1 and 2, in declared order.
 */
namespace Dual.Framework.Common.Enumerators
{
	public enum RetornoChr
	{
		trTudo,
		trSemNull,
		trMaiorChr31
	}
}
