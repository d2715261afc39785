/*
 * Declares how the data-access layer builds a tablix report layout from labelled fields, header
 * and sub-header colours given as strings, subtotal, drill-down and hidden-detail flags and a page
 * orientation, returning a byte array, and how it formats a field label into a string.
 */
using System.Collections.Generic;
using Model;

namespace IDataAccess
{
    /// <summary>
    /// Contrato da camada de acesso a dados que monta o layout do relatório.
    /// </summary>
    public interface IGeradorRelatorioDataAccess
    {
        byte[] GerarRelatorioTablix(IEnumerable<CamposRotuloInfo> listaCamposTiposCampo,
                                    string tableHeaderBackgroundColor,
                                    string tableSubHeaderBackgroundColor,
                                    string tableHeaderForegroundColor,
                                    string tableSubHeaderForegroundColor,
                                    bool includeSubtotals,
                                    bool enableDrilldown,
                                    bool detailsHidden,
                                    OrientacaoPagina orientacaoPagina);

        string FormatarNomeCampoCLS(string rotuloCampo);
    }
}
