/*
 * Two-member enum with implicit values SIM = 0 and NAO = 1.
 */
namespace Dual.Framework.Common.Enumerators
{
	public enum AtivoEnum
	{
        SIM,
        NAO
	}
}
