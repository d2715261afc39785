/*
 * Pairs a column field with its display label and data type.
 */
namespace Model
{
    public class CamposRotuloInfo
    {
        public string CampoColuna { get; set; }
        public string Rotulo { get; set; }
        public TipoDado TipoDados { get; set; }
    }
}
