/*
 * Selects header or footer configuration, with zero meaning none selected.
 */
namespace Model
{
    public enum TipoConfiguracao
    {
        _NENHUM_ = 0,

        Header = 1,

        Footer = 2
    }
}
