/*
 * NÃO is declared first here, so NÃO = 0 and SIM = 1, the reverse of AtivoEnum.
 */
namespace Dual.Framework.Common.Enumerators
{
    public enum VerdadeiroFalsoEnum
    {
        NÃO,
        SIM
    }
}
