/*
 * Two-member enum with accented member names; FÍSICA = 0 and JURÍDICA = 1.
 */
namespace Dual.Framework.Common.Enumerators
{
	public enum TipoPessoaEnum
	{
		FÍSICA,
		JURÍDICA
	}
}
