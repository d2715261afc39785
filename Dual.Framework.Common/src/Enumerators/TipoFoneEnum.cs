/*
 * Four-member enum; implicit values run 0 to 3 in declared order.
 */
namespace Dual.Framework.Common.Enumerators
{
	public enum TipoFoneEnum
	{
		CELULAR,
		COMERCIAL,
		FAX,
		RESIDENCIAL,
	}
}
